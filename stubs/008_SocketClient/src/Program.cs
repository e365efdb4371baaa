// Stand-in for the product's socket server (which commands gates and takes payments and can't be
// had here): starts SocketServer on 127.0.0.1 and runs until stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace SocketServerStub
{
    class Program
    {
        /// <summary>
        /// SocketServerStub.exe [port] [folder] [user:password ...]
        /// port 0 takes a free port; folder is where downloads are served from (default: current
        /// folder); users default to admin:admin.
        /// </summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            string folder = args.Length > 1 ? args[1] : Directory.GetCurrentDirectory();
            var users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < args.Length; i++)
            {
                string[] pair = args[i].Split(new[] { ':' }, 2);
                users[pair[0]] = pair.Length > 1 ? pair[1] : "";
            }
            if (users.Count == 0)
                users["admin"] = "admin";

            var server = new SocketServer(folder, users);
            server.Output = Console.Out;
            server.Start(port);
            Console.WriteLine("socket server stand-in on 127.0.0.1:{0}, serving {1}", server.Port, Path.GetFullPath(folder));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
