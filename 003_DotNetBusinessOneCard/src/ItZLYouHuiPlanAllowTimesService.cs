using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tZLYouHuiPlanAllowTimes服务接口：tZLYouHuiPlanAllowTimesService 在 ItZLYouHuiPlanAllowTimesServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItZLYouHuiPlanAllowTimesService : ItZLYouHuiPlanAllowTimesServiceAuto
    {
    }
}
