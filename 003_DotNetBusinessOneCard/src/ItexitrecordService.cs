using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// texitrecordService 的服务接口:ItexitrecordServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItexitrecordService : ItexitrecordServiceAuto
    {
    }
}
