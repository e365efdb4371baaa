using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopCountSet服务接口：tShopCountSetService 在 ItShopCountSetServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItShopCountSetService : ItShopCountSetServiceAuto
    {
    }
}
