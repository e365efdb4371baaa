using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomTypeUseInDate服务接口：tRoomTypeUseInDateService 在 ItRoomTypeUseInDateServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomTypeUseInDateService : ItRoomTypeUseInDateServiceAuto
    {
    }
}
