/*
 * Checks the two rules the update job rests on. CheckForUpdate compares a one-entry server list
 * with an optional local list and the files in its AppPath. It returns how many entries it listed
 * and a Hashtable of string arrays keyed from 0. IniFiles parses a list into ordered sections with
 * case-insensitive lookups. Each test writes its lists into a per-instance temporary folder that
 * Dispose deletes.
 */
using System;
using System.Collections;
using System.IO;
using AutoUpdate;
using Xunit;

namespace Enterprise.Tests.AutoUpdate
{
    /// <summary>
    /// The rules the update job rests on: which file CheckForUpdate lists with which action, and how IniFiles reads a list.
    /// </summary>
    public class UpdateRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test case, so every case gets its own GUID-named
        /// folder and cases never share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "autoupd-" + Guid.NewGuid().ToString("N"));

        public UpdateRulesTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // AutoUpdate.exe stands beside the test assembly, in CheckForUpdate's AppPath; no-such-file.dll does not.
        [Theory]
        [InlineData("AutoUpdate.exe", "VerNO=3\nMD5=a", "VerNO=3\nMD5=a", null)]
        [InlineData("AutoUpdate.exe", "VerNO=4\nMD5=a", "VerNO=3\nMD5=a", "更新")]
        [InlineData("AutoUpdate.exe", "VerNO=3\nMD5=b", "VerNO=3\nMD5=a", "更新")]
        [InlineData("AutoUpdate.exe", "VerNO=3\nMD5=a", null, "更新")]
        [InlineData("no-such-file.dll", "VerNO=3\nMD5=a", "VerNO=3\nMD5=a", "新增")]
        [InlineData("AutoUpdate.exe", "VerNO=0", "VerNO=3\nMD5=a", "删除")]
        [InlineData("no-such-file.dll", "VerNO=0", null, "删除")]
        [InlineData("..\\outside.txt", "VerNO=1\nMD5=a", null, null)]
        [InlineData("../outside.txt", "VerNO=1\nMD5=a", null, null)]
        public void CheckForUpdateListsEachServerFileWithItsAction(string name, string server, string local, string action)
        {
            // When local is null no local list is written, so CheckForUpdate meets a missing local
            // file.
            string serverFile = Path.Combine(dir, "server.ini"), localFile = Path.Combine(dir, "local.ini");
            File.WriteAllText(serverFile, "[" + name + "]\n" + server + "\n");
            if (local != null)
                File.WriteAllText(localFile, "[" + name + "]\n" + local + "\n");

            Hashtable list;
            int count = new AppUpdater().CheckForUpdate(serverFile, localFile, out list);

            // Each row with an action yields exactly one entry and the others none, and the
            // returned count must equal the table's size.
            Assert.Equal(action == null ? 0 : 1, count);
            Assert.Equal(count, list.Count);
            if (action != null)
                Assert.Equal(new[] { name, server.Substring(6, 1), action, null }, (string[])list[0]);
        }

        [Fact]
        public void IniFilesReadsSectionsInOrderAndValuesByCaseInsensitiveName()
        {
            string file = Path.Combine(dir, "list.ini");
            // The layout exercises several rules: comment and blank lines are skipped, " VerNO = 2
            // " is trimmed to "2", "MD5=x=y" splits at its first '=' into "x=y", and [B.DLL]
            // repeats [b.dll] in another case.
            File.WriteAllText(file, "; versions\n\n[b.dll]\n VerNO = 2 \nMD5=x=y\n[sub\\A.dll]\nverno=5\n[B.DLL]\nVerNO=9\nExtra=1\n");

            var ini = new IniFiles(file);

            // The repeated [B.DLL] is not listed again. Its Extra key is still read under b.dll,
            // while b.dll keeps its first VerNO of 2 rather than 9.
            Assert.Equal(new[] { "b.dll", "sub\\A.dll" }, ini.IniGetAllSectionNames());
            Assert.Equal("2", ini.IniReadvalue("B.dll", "verno"));
            Assert.Equal("x=y", ini.IniReadvalue("b.dll", "MD5"));
            Assert.Equal("5", ini.IniReadvalue("sub\\a.dll", "VerNO"));
            Assert.Equal("1", ini.IniReadvalue("b.dll", "Extra"));
            // A missing key or section reads as an empty string, and a missing file yields no
            // sections rather than an error.
            Assert.Equal("", ini.IniReadvalue("sub\\A.dll", "MD5"));
            Assert.Equal("", ini.IniReadvalue("c.dll", "VerNO"));
            Assert.Empty(new IniFiles(Path.Combine(dir, "missing.ini")).IniGetAllSectionNames());
        }
    }
}
