using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tpaidforlist服务接口：tpaidforlistService 在 ItpaidforlistServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItpaidforlistService : ItpaidforlistServiceAuto
    {
    }
}
