/*
 * Static helpers: NewGuid delegates to BaseBusinessLogic, and GetSequence draws a table's next
 * number from BaseSequenceManager over a connection it opens itself.
 */
using System;

using DotNet.Utilities;

namespace DotNet.Business
{
	/// <summary>
	/// 基类
	/// </summary>
	public class BaseClass
	{
        /// <summary>
        /// 创建ID
        /// </summary>
        /// <returns>新ID</returns>
        public static string NewGuid()
        {
            return BaseBusinessLogic.NewGuid();
        }

        /// <summary>
        /// 获取指定表下一个排序号
        /// </summary>
        /// <param name="tableName">指定表名</param>
        /// <returns>排序号</returns>
        public static int GetSequence(string tableName)
        {
            // Connects with BaseSystemInfo's user-center settings rather than any caller's helper.
            // The connection is closed in finally and disposed by using.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, BaseSystemInfo.UserCenterDbConnection))
            {
                try
                {
                    dbHelper.Open();
                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(dbHelper);
                    // Convert.ToInt32 returns 0 for null text and throws on non-numeric text.
                    return Convert.ToInt32(baseSequenceManager.GetSequence(tableName));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
        }
    }
}
