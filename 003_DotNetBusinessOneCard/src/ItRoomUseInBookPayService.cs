using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInBookPay服务接口：tRoomUseInBookPayService 在 ItRoomUseInBookPayServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInBookPayService : ItRoomUseInBookPayServiceAuto
    {
    }
}
