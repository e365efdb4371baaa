using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tZLYouHuiPlanDetail服务接口：tZLYouHuiPlanDetailService 在 ItZLYouHuiPlanDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItZLYouHuiPlanDetailService : ItZLYouHuiPlanDetailServiceAuto
    {
    }
}
