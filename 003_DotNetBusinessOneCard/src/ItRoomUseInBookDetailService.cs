using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInBookDetail服务接口：tRoomUseInBookDetailService 在 ItRoomUseInBookDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInBookDetailService : ItRoomUseInBookDetailServiceAuto
    {
    }
}
