/*
 * Writes one audit row per service call into the BaseLog table, holding the operator, service,
 * task, calling method and a free-text parameter note, with CreateOn set through the SQL builder.
 * Callers share the single instance exposed by Instance.
 */
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business
{
    /// <summary>
    /// 操作日志:每次服务调用写一行到 BaseLog 表(用户中心库)
    /// </summary>
    public class BaseLogManager
    {
        public static string TableName = "BaseLog";

        /// <summary>
        /// Created once when the class is initialised; the class has no instance fields, so one
        /// instance serves every caller.
        /// </summary>
        private static readonly BaseLogManager instance = new BaseLogManager();

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static BaseLogManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="dbHelper">用户中心数据库连接(已打开)</param>
        /// <param name="userInfo">操作员</param>
        /// <param name="serviceName">服务名</param>
        /// <param name="taskName">操作</param>
        /// <param name="methodBase">调用的方法</param>
        /// <param name="parameters">参数说明</param>
        public void Add(IDbHelper dbHelper, BaseUserInfo userInfo, string serviceName, string taskName, MethodBase methodBase, string parameters = null)
        {
            // Unlike LogException there is no catch here, so a failed insert propagates to the
            // caller.
            SQLBuilder sqlBuilder = new SQLBuilder(dbHelper);
            sqlBuilder.BeginInsert(TableName);
            sqlBuilder.SetValue("UserId", userInfo == null ? null : userInfo.Id);
            sqlBuilder.SetValue("UserRealName", userInfo == null ? null : userInfo.RealName);
            sqlBuilder.SetValue("ServiceName", serviceName);
            sqlBuilder.SetValue("TaskName", taskName);
            // Stored as the reflected type name plus the method name, e.g. BaseLogManager.Add for
            // this method.
            sqlBuilder.SetValue("MethodName", methodBase == null ? null : methodBase.ReflectedType.Name + "." + methodBase.Name);
            sqlBuilder.SetValue("Parameters", parameters);
            sqlBuilder.SetDBNow("CreateOn");
            sqlBuilder.EndInsert();
        }
    }
}
