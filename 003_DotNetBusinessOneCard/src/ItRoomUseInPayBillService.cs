using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInPayBill服务接口：tRoomUseInPayBillService 在 ItRoomUseInPayBillServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInPayBillService : ItRoomUseInPayBillServiceAuto
    {
    }
}
