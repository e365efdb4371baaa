/*
 * Maps a database type to a helper. SqlServer, MySql, and Access or OleDb get their own helper
 * classes; every other type, including Oracle, SQLite and PostgreSQL, falls back to the ODBC
 * helper.
 */
namespace DotNet.Utilities
{
    /// <summary>
    /// 按数据库类型取得数据库访问对象
    /// </summary>
    public class DbHelperFactory
    {
        public static IDbHelper GetHelper(CurrentDbType dbType)
        {
            switch (dbType)
            {
                case CurrentDbType.SqlServer:
                    return new SqlHelper();
                case CurrentDbType.MySql:
                    return new MySqlHelper();
                case CurrentDbType.Access:
                case CurrentDbType.OleDb:
                    return new OleDbHelper(dbType);
                default:
                    return new OdbcHelper(dbType);
            }
        }

        /// <summary>
        /// Only sets the connection string; the helper is not opened here.
        /// </summary>
        public static IDbHelper GetHelper(CurrentDbType dbType, string connectionString)
        {
            IDbHelper dbHelper = GetHelper(dbType);
            dbHelper.ConnectionString = connectionString;
            return dbHelper;
        }
    }
}
