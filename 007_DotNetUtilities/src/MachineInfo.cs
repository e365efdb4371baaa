/*
 * Reports the machine name and an IP address resolved through DNS for the local host name.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace DotNet.Utilities
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class MachineInfo
    {
        /// <summary>
        /// 计算机名
        /// </summary>
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 本机的第一个 IPv4 地址(没有时为空串)
        /// </summary>
        public static string GetIPAddress()
        {
            // Addresses are checked in the order DNS returns them and IPv6 entries are skipped, so
            // the result is the first IPv4 address.
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address.ToString();
                }
            }
            return string.Empty;
        }
    }
}
