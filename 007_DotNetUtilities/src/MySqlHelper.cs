using System.Data.Common;

namespace DotNet.Utilities
{
    /// <summary>
    /// MySql(MariaDB) 数据库访问,基于 MySqlConnector
    /// </summary>
    public class MySqlHelper : DbHelper
    {
        public MySqlHelper()
        {
        }

        public MySqlHelper(string connectionString)
            : base(connectionString)
        {
        }

        public override CurrentDbType CurrentDbType
        {
            get { return CurrentDbType.MySql; }
        }

        public override DbProviderFactory GetInstance()
        {
            return MySqlConnector.MySqlConnectorFactory.Instance;
        }

        public override string GetDBNow()
        {
            return "NOW()";
        }

        public override string GetParameter(string parameter)
        {
            return "?" + parameter;
        }
    }
}
