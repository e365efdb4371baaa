using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tPlaceSeatType服务接口：tPlaceSeatTypeService 在 ItPlaceSeatTypeServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItPlaceSeatTypeService : ItPlaceSeatTypeServiceAuto
    {
    }
}
