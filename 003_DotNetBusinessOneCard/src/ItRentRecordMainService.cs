using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRentRecordMain服务接口：tRentRecordMainService 在 ItRentRecordMainServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRentRecordMainService : ItRentRecordMainServiceAuto
    {
    }
}
