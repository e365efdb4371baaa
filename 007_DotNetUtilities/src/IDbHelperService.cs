/*
 * Runs SQL directly against the business database, with a user argument on most calls.
 * BusinessDbHelperService implements it with one new connection per call.
 */
using System.Collections.Generic;
using System.Data;

namespace DotNet.Utilities
{
    /// <summary>
    /// 业务数据库的直接访问(每次调用自行打开、关闭业务数据库)
    /// </summary>
    public interface IDbHelperService
    {
        DataTable Fill(string commandText);
        DataTable Fill(BaseUserInfo userInfo, string commandText);
        int ExecuteNonQuery(BaseUserInfo userInfo, string commandText);
        int ExecuteNonQuery(BaseUserInfo userInfo, string commandText, List<KeyValuePair<string, object>> parameters);
    }
}
