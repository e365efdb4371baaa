using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopCount服务接口：tShopCountService 在 ItShopCountServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItShopCountService : ItShopCountServiceAuto
    {
    }
}
