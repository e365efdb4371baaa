using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInMain服务接口：tRoomUseInMainService 在 ItRoomUseInMainServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInMainService : ItRoomUseInMainServiceAuto
    {
    }
}
