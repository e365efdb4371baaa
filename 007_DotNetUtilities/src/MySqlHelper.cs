/*
 * Adapts DbHelper to MySQL through the MySqlConnector provider. It changes the connection string
 * before opening, the current-time function and identifier quoting; parameters keep the @name form
 * from DbHelper.
 */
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

        /// <summary>
        /// 事务只由 BeginTransaction 控制:连接不加入环境事务(服务调用中的 Transaction.Current),
        /// 否则语句要等环境事务结束才提交
        /// </summary>
        protected override string PrepareConnectionString(string connectionString)
        {
            // Only AutoEnlist is changed; every other setting passes through the builder as given.
            MySqlConnector.MySqlConnectionStringBuilder builder = new MySqlConnector.MySqlConnectionStringBuilder(connectionString);
            builder.AutoEnlist = false;
            return builder.ConnectionString;
        }

        public override string GetDBNow()
        {
            return "NOW()";
        }

        /// <summary>
        /// 单个名称加反引号(如 `Condition`);带点、空格、括号等的写法原样返回
        /// </summary>
        public override string GetIdentifier(string name)
        {
            // In .NET, \w also matches non-ASCII letters, so a Chinese column name is quoted too.
            // A name already in backquotes is left alone because a backquote is not a word
            // character.
            return System.Text.RegularExpressions.Regex.IsMatch(name, @"^\w+$") ? "`" + name + "`" : name;
        }
    }
}
