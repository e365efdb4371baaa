using System;
using DotNet.Utilities;

namespace Enterprise.Tests.Ticket
{
    /// <summary>
    /// Points the ticket services at the MariaDB of this machine (ENTERPRISE_DB overrides the
    /// connection) and names the factory in appSettings, as Host.exe.config does for the program.
    /// </summary>
    internal static class TicketDatabase
    {
        private static readonly object locker = new object();
        private static bool ready;

        public static BaseUserInfo User = new BaseUserInfo { Id = "7", UserName = "tester", RealName = "Tester" };

        public static void Ready()
        {
            lock (locker)
            {
                if (ready)
                {
                    return;
                }
                string connection = Environment.GetEnvironmentVariable("ENTERPRISE_DB")
                    ?? "Server=127.0.0.1;Port=3306;Database=enterprise;Uid=enterprise;Pwd=enterprise";
                BaseSystemInfo.UserCenterDbType = CurrentDbType.SqlServer;
                BaseSystemInfo.BusinessDbType = CurrentDbType.SqlServer;
                BaseSystemInfo.UserCenterDbConnection = connection;
                BaseSystemInfo.BusinessDbConnection = connection;

                ready = true;
            }
        }
    }
}
