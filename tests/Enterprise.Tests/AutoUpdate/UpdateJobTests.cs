/*
 * Runs the updater end to end. It builds a temporary app folder holding a copy of the AutoUpdate
 * assembly, a local version list and a start script. It also builds a server folder with newer
 * files and its own list, serves that folder with a Python update server script, and runs the
 * updater under a virtual X display. The assertions then check each file the server list names,
 * that the local list was replaced by the server's, and that the program named after the '|' in
 * the updater's argument was started. Start launches both processes, and RepoRoot finds the server
 * script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using AutoUpdate;
using Xunit;

namespace Enterprise.Tests.AutoUpdate
{
    /// <summary>
    /// The whole update job: AutoUpdate.exe (Program, Form1, AppUpdater, IniFiles) run under Xvfb in a copied
    /// application folder against the update server stand-in over a server folder.
    /// </summary>
    public class UpdateJobTests
    {
        [Fact]
        public void UpdaterWindowUpdatesTheAppFolderFromTheServerThenStartsTheMainApp()
        {
            // A GUID-named root per run keeps runs apart; the finally block deletes it whatever
            // the outcome.
            string root = Path.Combine(Path.GetTempPath(), "autoupd-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(root, "app"), srv = Path.Combine(root, "srv");
            Directory.CreateDirectory(app);
            Directory.CreateDirectory(Path.Combine(srv, "sub"));
            Process server = null;
            try
            {
                File.Copy(typeof(Form1).Assembly.Location, Path.Combine(app, "AutoUpdate.exe"));
                File.WriteAllText(Path.Combine(app, "keep.txt"), "keep-local");
                File.WriteAllText(Path.Combine(app, "old.txt"), "old");
                File.WriteAllText(Path.Combine(app, "gone.txt"), "gone");
                // The script marks its own start by touching main-started beside itself; chmod
                // makes it executable so it can be started as a program.
                File.WriteAllText(Path.Combine(app, "main.sh"), "#!/bin/sh\ntouch \"$(dirname \"$0\")/main-started\"\n");
                Process.Start("chmod", "+x " + Path.Combine(app, "main.sh")).WaitForExit();
                // The local list names only keep.txt and old.txt, both at version 1; gone.txt is
                // on disk but absent from this list.
                File.WriteAllText(Path.Combine(app, "UpdateVersions.txt"), "[keep.txt]\nVerNO=1\nMD5=k\n[old.txt]\nVerNO=1\nMD5=o\n");

                File.WriteAllText(Path.Combine(srv, "keep.txt"), "keep-server");
                File.WriteAllText(Path.Combine(srv, "old.txt"), "old-v2");
                File.WriteAllText(Path.Combine(srv, "new.txt"), "new");
                File.WriteAllText(Path.Combine(srv, "sub", "s.txt"), "sub-new");
                File.WriteAllText(Path.Combine(srv, "outside.txt"), "outside");
                // Each server entry sets up one case. keep.txt has the same version and MD5, so
                // its different content must not be copied. old.txt rises to version 2, and
                // gone.txt has VerNO 0. new.txt and sub\s.txt are absent locally. ..\outside.txt
                // points outside the app folder and must be left alone.
                string serverList = "[keep.txt]\nVerNO=1\nMD5=k\n[old.txt]\nVerNO=2\nMD5=o2\n[gone.txt]\nVerNO=0\n"
                    + "[new.txt]\nVerNO=1\nMD5=n\n[sub\\s.txt]\nVerNO=1\nMD5=s\n[..\\outside.txt]\nVerNO=1\nMD5=x\n";
                File.WriteAllText(Path.Combine(srv, "UpdateVersions.txt"), serverList);

                // The first line of the server's standard output is read as its port, so the
                // script must print the port before anything else.
                server = Start("python3", "\"" + Path.Combine(RepoRoot(), "stubs", "009_AutoUpdate", "update_server.py") + "\" \"" + srv + "\"");
                string port = server.StandardOutput.ReadLine();

                // The argument joins the server URL and the program to start with '|'; xvfb-run -a
                // picks a free display so the window can open without a screen.
                Process updater = Start("xvfb-run", "-a mono \"" + Path.Combine(app, "AutoUpdate.exe") + "\" \"http://127.0.0.1:" + port + "/|main.sh\"");
                Assert.True(updater.WaitForExit(90000), "the updater window did not close");
                Assert.Equal(0, updater.ExitCode);
                // main.sh may still be starting after the updater exits, so the marker is polled
                // for up to 50 × 100 ms = 5 s.
                for (int i = 0; i < 50 && !File.Exists(Path.Combine(app, "main-started")); i++)
                    Thread.Sleep(100);

                Assert.True(File.Exists(Path.Combine(app, "main-started")), "the main app was not started");
                Assert.Equal("new", File.ReadAllText(Path.Combine(app, "new.txt")));
                Assert.Equal("sub-new", File.ReadAllText(Path.Combine(app, "sub", "s.txt")));
                Assert.Equal("old-v2", File.ReadAllText(Path.Combine(app, "old.txt")));
                Assert.False(File.Exists(Path.Combine(app, "gone.txt")));
                // keep.txt keeps its local text because version and MD5 match, even though the
                // server copy differs.
                Assert.Equal("keep-local", File.ReadAllText(Path.Combine(app, "keep.txt")));
                // outside.txt would land in root if the '..' path were followed.
                Assert.False(File.Exists(Path.Combine(root, "outside.txt")));
                Assert.Equal(serverList, File.ReadAllText(Path.Combine(app, "UpdateVersions.txt")));
            }
            finally
            {
                if (server != null && !server.HasExited)
                    server.Kill();
                Directory.Delete(root, true);
            }
        }

        private static Process Start(string file, string args)
        {
            // UseShellExecute false is needed both to redirect standard output and to set
            // environment variables on ProcessStartInfo.
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            // MONO_IOMAP=all is inherited through xvfb-run by mono, so backslash paths from the
            // lists such as sub\s.txt map onto this file system.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        private static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent at a time from the test binaries' folder until a folder holds
            // Enterprise.sln; TrimEnd drops a trailing separator so GetDirectoryName returns the
            // parent rather than the same folder.
            while (!File.Exists(Path.Combine(dir, "Enterprise.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }
    }
}
