using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardShopSplitService 的服务接口:ItCardShopSplitServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItCardShopSplitService : ItCardShopSplitServiceAuto
    {
    }
}
