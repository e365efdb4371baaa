using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopSplitRules服务接口：tShopSplitRulesService 在 ItShopSplitRulesServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItShopSplitRulesService : ItShopSplitRulesServiceAuto
    {
    }
}
