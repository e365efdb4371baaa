using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopCountRecord服务接口：tShopCountRecordService 在 ItShopCountRecordServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItShopCountRecordService : ItShopCountRecordServiceAuto
    {
    }
}
