using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRentBackRecordDetail服务接口：tRentBackRecordDetailService 在 ItRentBackRecordDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRentBackRecordDetailService : ItRentBackRecordDetailServiceAuto
    {
    }
}
