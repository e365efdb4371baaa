using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoom服务接口：tRoomService 在 ItRoomServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomService : ItRoomServiceAuto
    {
    }
}
