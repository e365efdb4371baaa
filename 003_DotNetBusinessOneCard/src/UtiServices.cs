/*
 * A WCF service, with exception details included in faults, that reports the current time.
 * GetCurrentDateTime simply delegates to GetServerDateTime2. The time comes from the database's
 * GETDATE(), not the local clock. Any failure returns the fixed value 1900-01-01 23:59:59, which
 * callers can check for.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class UtiServices : MarshalByRefObject, IUtiServices
    {
        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        public DateTime GetCurrentDateTime(BaseUserInfo UserInfo)
        {
            return GetServerDateTime2(UserInfo);
        }

        /// <summary>
        /// 获取服务器日期
        /// </summary>
        public DateTime GetServerDateTime2(BaseUserInfo UserInfo)
        {
            try
            {
                string CmdText = "select CONVERT(datetime,GETDATE(),120)";
                DataTable dt = DBServiceHelper.businessDbHelper.Fill(UserInfo, CmdText);
                // The value goes through a string and is parsed back by ConvertUtil.ToDateTime. An
                // empty result table throws here and lands in the catch.
                return ConvertUtil.ToDateTime(dt.Rows[0][0].ToString());
            }
            catch (Exception e)
            {
                return ConvertUtil.ToDateTime("1900-01-01 23:59:59");
            }
        }
    }
}
