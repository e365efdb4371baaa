using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tUpMoneyDetail服务接口：tUpMoneyDetailService 在 ItUpMoneyDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItUpMoneyDetailService : ItUpMoneyDetailServiceAuto
    {
    }
}
