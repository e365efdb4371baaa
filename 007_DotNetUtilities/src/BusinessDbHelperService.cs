/*
 * Runs SQL against the business database named by BaseSystemInfo. Each call gets its own helper
 * from DbHelperFactory, which is opened at the start of the call and disposed at its end. Because
 * every call uses a separate connection, no transaction or connection-scoped state carries from
 * one call to the next.
 */
using System.Collections.Generic;
using System.Data;

namespace DotNet.Utilities
{
    /// <summary>
    /// 业务数据库的直接访问:按 BaseSystemInfo 的业务库类型与连接,每次调用打开一个连接
    /// </summary>
    public class BusinessDbHelperService : IDbHelperService
    {
        /// <summary>
        /// Builds the helper for the configured type and connection string and opens it before
        /// returning it; the callers' using blocks dispose it.
        /// </summary>
        private static IDbHelper OpenBusinessDb()
        {
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, BaseSystemInfo.BusinessDbConnection);
            dbHelper.Open();
            return dbHelper;
        }

        public DataTable Fill(string commandText)
        {
            return this.Fill(null, commandText);
        }

        public DataTable Fill(BaseUserInfo userInfo, string commandText)
        {
            using (IDbHelper dbHelper = OpenBusinessDb())
            {
                return dbHelper.Fill(commandText);
            }
        }

        public int ExecuteNonQuery(BaseUserInfo userInfo, string commandText)
        {
            return this.ExecuteNonQuery(userInfo, commandText, null);
        }

        /// <param name="parameters">参数(名称不带前缀)</param>
        public int ExecuteNonQuery(BaseUserInfo userInfo, string commandText, List<KeyValuePair<string, object>> parameters)
        {
            using (IDbHelper dbHelper = OpenBusinessDb())
            {
                List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                    {
                        // Names arrive without a prefix and MakeParameter adds the dialect's form.
                        // For example, Id becomes @Id on the default helper and ? over ODBC.
                        dbParameters.Add(dbHelper.MakeParameter(parameter.Key, parameter.Value));
                    }
                }
                return dbHelper.ExecuteNonQuery(commandText, dbParameters.ToArray());
            }
        }
    }
}
