using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardnoLogService 的服务接口:ItCardnoLogServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItCardnoLogService : ItCardnoLogServiceAuto
    {
    }
}
