using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInOrder服务接口：tRoomUseInOrderService 在 ItRoomUseInOrderServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInOrderService : ItRoomUseInOrderServiceAuto
    {
    }
}
