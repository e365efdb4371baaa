using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInDetail服务接口：tRoomUseInDetailService 在 ItRoomUseInDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInDetailService : ItRoomUseInDetailServiceAuto
    {
    }
}
