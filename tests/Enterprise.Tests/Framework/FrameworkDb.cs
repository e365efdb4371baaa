/*
 * Holds the test database connection string, taken from ENTERPRISE_DB or a local default.
 * Configure copies it into the framework's global settings, which the services read. Open and
 * Query give tests their own MySQL helper for direct checks.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace Enterprise.Tests.Framework
{
    /// <summary>
    /// The MariaDB on this machine that test.sh loads with db/schema.sql, set as both databases.
    /// </summary>
    public static class FrameworkDb
    {
        public static readonly string Connection =
            Environment.GetEnvironmentVariable("ENTERPRISE_DB") ?? "Server=127.0.0.1;Port=3306;Database=enterprise;Uid=enterprise;Pwd=enterprise";

        /// <summary>
        /// Both the user-center and business settings get the same connection. Call this before
        /// starting any service that reads BaseSystemInfo.
        /// </summary>
        public static void Configure()
        {
            BaseSystemInfo.UserCenterDbType = CurrentDbType.SqlServer;
            BaseSystemInfo.UserCenterDbConnection = Connection;
            BaseSystemInfo.BusinessDbType = CurrentDbType.SqlServer;
            BaseSystemInfo.BusinessDbConnection = Connection;
        }

        public static IDbHelper Open()
        {
            // This helper is always built as MySql from Connection, whatever Configure has set.
            IDbHelper dbHelper = DbHelperFactory.GetHelper(CurrentDbType.MySql, Connection);
            dbHelper.Open();
            return dbHelper;
        }

        /// <summary>
        /// Runs a query on a connection of its own.
        /// </summary>
        public static DataTable Query(string sql, params object[] values)
        {
            // Each call opens and disposes its own connection, so it sees only what other
            // connections have committed.
            using (IDbHelper dbHelper = Open())
            {
                IDbDataParameter[] parameters = new IDbDataParameter[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    // Values are bound by position as p0, p1, …; the SQL refers to them as @p0,
                    // @p1, ….
                    parameters[i] = dbHelper.MakeParameter("p" + i, values[i]);
                }
                return dbHelper.Fill(sql, parameters);
            }
        }
    }
}
