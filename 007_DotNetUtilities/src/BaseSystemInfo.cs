namespace DotNet.Utilities
{
    /// <summary>
    /// 系统信息:数据库类型与连接等,由宿主程序在启动时从配置文件填写
    /// </summary>
    public class BaseSystemInfo
    {
        /// <summary>
        /// 用户中心数据库类型(日志、异常、序列所在的库)
        /// </summary>
        public static CurrentDbType UserCenterDbType = CurrentDbType.SqlServer;

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        public static string UserCenterDbConnection = string.Empty;

        /// <summary>
        /// 业务数据库类型
        /// </summary>
        public static CurrentDbType BusinessDbType = CurrentDbType.SqlServer;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        public static string BusinessDbConnection = string.Empty;
    }
}
