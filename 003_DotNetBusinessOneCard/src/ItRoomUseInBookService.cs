using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInBook服务接口：tRoomUseInBookService 在 ItRoomUseInBookServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInBookService : ItRoomUseInBookServiceAuto
    {
    }
}
