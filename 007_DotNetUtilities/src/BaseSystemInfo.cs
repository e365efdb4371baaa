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

        /// <summary>
        /// 当前用户(服务端自身调用时使用)
        /// </summary>
        public static BaseUserInfo UserInfo = new BaseUserInfo();

        /// <summary>
        /// 服务所在的程序集(也是服务工厂所在的命名空间)
        /// </summary>
        public static string Service = "DotNet.Business.Ticket";

        /// <summary>
        /// 服务工厂类名
        /// </summary>
        public static string ServiceFactory = "TicketServiceFactory";

        /// <summary>
        /// 是否启用健康码登记
        /// </summary>
        public static bool bHealthCode = false;
    }
}
