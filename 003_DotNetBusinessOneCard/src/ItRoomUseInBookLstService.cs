using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInBookLst服务接口：tRoomUseInBookLstService 在 ItRoomUseInBookLstServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInBookLstService : ItRoomUseInBookLstServiceAuto
    {
    }
}
