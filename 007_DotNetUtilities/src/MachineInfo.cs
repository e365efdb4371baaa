using System;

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
    }
}
