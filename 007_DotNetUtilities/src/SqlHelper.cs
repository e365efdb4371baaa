using System.Data.Common;
using System.Data.SqlClient;

namespace DotNet.Utilities
{
    /// <summary>
    /// SqlServer 数据库访问
    /// </summary>
    public class SqlHelper : DbHelper
    {
        public SqlHelper()
        {
        }

        public SqlHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override CurrentDbType CurrentDbType
        {
            get { return CurrentDbType.SqlServer; }
        }

        public override DbProviderFactory GetInstance()
        {
            return SqlClientFactory.Instance;
        }
    }
}
