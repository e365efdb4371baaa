using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tSaleTicketkind服务接口：tSaleTicketkindService 在 ItSaleTicketkindServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItSaleTicketkindService : ItSaleTicketkindServiceAuto
    {
    }
}
