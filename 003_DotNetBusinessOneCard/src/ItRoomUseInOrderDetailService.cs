using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInOrderDetail服务接口：tRoomUseInOrderDetailService 在 ItRoomUseInOrderDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInOrderDetailService : ItRoomUseInOrderDetailServiceAuto
    {
    }
}
