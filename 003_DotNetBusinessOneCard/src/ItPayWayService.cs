using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tPayWay服务接口：tPayWayService 在 ItPayWayServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItPayWayService : ItPayWayServiceAuto
    {
    }
}
