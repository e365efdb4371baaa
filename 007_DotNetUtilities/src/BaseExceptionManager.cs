/*
 * Records an exception as one row in the BaseException table, with the operator's id and name and
 * the exception's source, message and full text. If writing that row fails, both errors go to the
 * text log instead.
 */
using System;
using DotNet.Utilities;

namespace DotNet.Business
{
    /// <summary>
    /// 异常记录:写一行到 BaseException 表(用户中心库)
    /// </summary>
    public class BaseExceptionManager
    {
        public static string TableName = "BaseException";

        /// <summary>
        /// 记录异常;记录本身失败时改写到文本日志,不掩盖原来的异常
        /// </summary>
        /// <param name="dbHelper">用户中心数据库连接</param>
        /// <param name="userInfo">操作员</param>
        /// <param name="exception">异常</param>
        public static void LogException(IDbHelper dbHelper, BaseUserInfo userInfo, Exception exception)
        {
            // Any error from building or running the insert is caught here, so logging never
            // throws on top of the exception being reported.
            try
            {
                SQLBuilder sqlBuilder = new SQLBuilder(dbHelper);
                sqlBuilder.BeginInsert(TableName);
                // A null userInfo leaves UserId and UserRealName null rather than failing.
                sqlBuilder.SetValue("UserId", userInfo == null ? null : userInfo.Id);
                sqlBuilder.SetValue("UserRealName", userInfo == null ? null : userInfo.RealName);
                sqlBuilder.SetValue("Source", exception.Source);
                sqlBuilder.SetValue("Message", exception.Message);
                sqlBuilder.SetValue("FormattedMessage", exception.ToString());
                sqlBuilder.SetDBNow("CreateOn");
                sqlBuilder.EndInsert();
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog("记录异常失败:" + ex.Message + " 原异常:" + exception);
            }
        }
    }
}
