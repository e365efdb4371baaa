using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRentRecordDetail服务接口：tRentRecordDetailService 在 ItRentRecordDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRentRecordDetailService : ItRentRecordDetailServiceAuto
    {
    }
}
