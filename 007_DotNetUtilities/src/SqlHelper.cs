/*
 * Gives DbHelper the SQL Server specifics: the database type it reports, the ADO.NET provider
 * factory connections are built from, and how a name is quoted in generated SQL.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// appSettings 的 SqlServerProvider 指定的 DbProviderFactories 提供者(不变名称),未指定时为 SqlClient
        /// </summary>
        public override DbProviderFactory GetInstance()
        {
            string provider = ConfigurationManager.AppSettings["SqlServerProvider"];
            // A missing or empty setting falls back to the built-in SqlClient factory. Any other
            // value must be an invariant name registered with DbProviderFactories, or GetFactory
            // throws.
            return string.IsNullOrEmpty(provider) ? SqlClientFactory.Instance : DbProviderFactories.GetFactory(provider);
        }

        /// <summary>
        /// 单个名称加方括号(如 [Condition]);带点、空格、括号等的写法原样返回
        /// </summary>
        public override string GetIdentifier(string name)
        {
            // \w+ matches letters, digits and underscores, so "Condition" becomes "[Condition]",
            // while "dbo.Users" or "[Name]" pass through unchanged. A null name makes
            // Regex.IsMatch throw.
            return Regex.IsMatch(name, @"^\w+$") ? "[" + name + "]" : name;
        }
    }
}
