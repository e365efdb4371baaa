/*
 * Sets the database settings from appSettings, opens the services on the configured Port, then
 * blocks the main thread until Ctrl+C before aborting the hosts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.Threading;

namespace Host
{
    /// <summary>
    /// Host.exe: reads Host.exe.config, opens the services and runs until stopped (Ctrl+C).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ServiceHosting.Configure(ConfigurationManager.AppSettings);
            // A missing Port setting makes int.Parse throw ArgumentNullException.
            int port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            List<ServiceHost> hosts = ServiceHosting.Open(port, Console.Out);
            Console.WriteLine(hosts.Count + " services open on port " + port + "; Ctrl+C stops.");

            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                // Cancelling the event keeps the process alive, so WaitOne returns and Close still
                // runs.
                e.Cancel = true;
                stopped.Set();
            };
            stopped.WaitOne();
            ServiceHosting.Close(hosts);
        }
    }
}
