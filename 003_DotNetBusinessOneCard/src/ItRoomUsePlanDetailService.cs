using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUsePlanDetail服务接口：tRoomUsePlanDetailService 在 ItRoomUsePlanDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUsePlanDetailService : ItRoomUsePlanDetailServiceAuto
    {
    }
}
