/*
 * Handles Access and generic OLE DB sources. Access uses Now() for the current time, and other
 * types keep the GETDATE() form from DbHelper. Parameters keep the @name form, though the OLE DB
 * provider binds them by position.
 */
using System.Data.Common;
using System.Data.OleDb;

namespace DotNet.Utilities
{
    /// <summary>
    /// Access 及其他经 OleDb 访问的数据库
    /// </summary>
    public class OleDbHelper : DbHelper
    {
        private readonly CurrentDbType dbType;

        public OleDbHelper(CurrentDbType dbType)
        {
            this.dbType = dbType;
        }

        public OleDbHelper(CurrentDbType dbType, string connectionString)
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
            return OleDbFactory.Instance;
        }

        public override string GetDBNow()
        {
            return this.dbType == CurrentDbType.Access ? "Now()" : base.GetDBNow();
        }
    }
}
