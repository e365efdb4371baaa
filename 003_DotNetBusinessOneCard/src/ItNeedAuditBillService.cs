using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tNeedAuditBillService 的服务接口:ItNeedAuditBillServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItNeedAuditBillService : ItNeedAuditBillServiceAuto
    {
    }
}
