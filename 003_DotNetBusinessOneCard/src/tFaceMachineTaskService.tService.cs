using System;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFaceMachineTask 服务。
    /// (一卡通)tFaceMachineTask
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class tFaceMachineTaskService : MarshalByRefObject, ItFaceMachineTaskService, ItFaceMachineTaskServiceAuto
    {
        /// <summary>
        /// 服务名称。
        /// </summary>
        private string serviceName = "tFaceMachineTask";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
    }
}
