using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomLoginCard服务接口：tRoomLoginCardService 在 ItRoomLoginCardServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomLoginCardService : ItRoomLoginCardServiceAuto
    {
    }
}
