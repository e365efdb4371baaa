/*
 * Declares the WCF service class that the operations file extends, with exception details sent to
 * clients in faults, and holds its shared state: a service-name log label and both connection
 * strings from BaseSystemInfo.
 */
using System;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInDetail
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class tRoomUseInDetailService : MarshalByRefObject, ItRoomUseInDetailService, ItRoomUseInDetailServiceAuto
    {
        #region 构造函数
        private string serviceName= "tRoomUseInDetail"; 
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion
    }
}
