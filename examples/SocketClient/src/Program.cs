using System;
using System.IO;
using SocketClient;
using SocketClient.SyncSocketProtocol;

namespace SocketClientExample
{
    /// <summary>
    /// SocketClientExample.exe port fileName [host] [user] [password]
    /// Connects to the socket server (the stand-in SocketServerStub), logs in, runs control
    /// commands and downloads fileName into the current folder.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Fewer than two arguments throw IndexOutOfRangeException, and a port that is not a
            // number throws FormatException, before anything connects.
            int port = int.Parse(args[0]);
            string fileName = args[1];
            string host = args.Length > 2 ? args[2] : "127.0.0.1";
            string user = args.Length > 3 ? args[3] : "admin";
            string password = args.Length > 4 ? args[4] : "admin";

            var control = new ClientControlSocket();
            control.SetUserInfo(user, password, "Example");
            // Short-circuit evaluation means DoLogin runs only after Connect succeeds; either
            // failure prints ErrorString and returns 1.
            if (!control.Connect(host, port, 5000) || !control.DoLogin(user, password, "Example"))
            {
                Console.WriteLine("login failed: " + control.ErrorString);
                return 1;
            }
            Console.WriteLine("logged in as " + user);
            Console.WriteLine("clients: " + control.DoGetClients());
            Console.WriteLine("WeChat micro-pay: " + control.DoWxMicroPay("134567890123456789"));

            var download = new ClientDownloadSocket();
            download.SetConnect(host, port);
            download.SetUserInfo(user, password, "Example");
            // Path.GetFileName drops any folder part, so "docs/a.txt" is saved as "a.txt" in the
            // current folder.
            string localFile = Path.Combine(Directory.GetCurrentDirectory(), Path.GetFileName(fileName));
            download.DoDownloadFile(localFile);
            // FileInfo.Length throws FileNotFoundException if no local file was written.
            Console.WriteLine("downloaded {0} ({1} bytes)", localFile, new FileInfo(localFile).Length);
            download.Disconnect();
            control.Disconnect();
            return 0;
        }
    }
}
