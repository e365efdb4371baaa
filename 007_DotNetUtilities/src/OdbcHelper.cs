/*
 * Serves, by way of ODBC, every database type that has no helper of its own. It stores the
 * requested type so that CurrentDbType and the current-time function follow it.
 */
using System.Data.Common;
using System.Data.Odbc;

namespace DotNet.Utilities
{
    /// <summary>
    /// 经 Odbc 访问的数据库(Oracle、DB2、SQLite 等没有专用提供者的类型)
    /// </summary>
    public class OdbcHelper : DbHelper
    {
        private readonly CurrentDbType dbType;

        public OdbcHelper(CurrentDbType dbType)
        {
            this.dbType = dbType;
        }

        public OdbcHelper(CurrentDbType dbType, string connectionString)
            : base(connectionString)
        {
            this.dbType = dbType;
        }

        public override CurrentDbType CurrentDbType
        {
            get { return this.dbType; }
        }

        public override DbProviderFactory GetInstance()
        {
            return OdbcFactory.Instance;
        }

        public override string GetDBNow()
        {
            switch (this.dbType)
            {
                case CurrentDbType.Oracle:
                case CurrentDbType.Oracle_Odp:
                case CurrentDbType.Dm:
                    return "SYSDATE";
                case CurrentDbType.DB2:
                    return "CURRENT TIMESTAMP";
                case CurrentDbType.SQLite:
                    return "datetime('now','localtime')";
                // Reached by PostgreSQL, Firebird, Kdbndp, Custom and any other type not listed
                // above.
                default:
                    return "CURRENT_TIMESTAMP";
            }
        }

        /// <summary>
        /// ODBC markers are positional and nameless, so parameters must be added in the same order
        /// as their ? markers in the SQL; the name passed in is dropped.
        /// </summary>
        public override string GetParameter(string parameter)
        {
            return "?";
        }
    }
}
