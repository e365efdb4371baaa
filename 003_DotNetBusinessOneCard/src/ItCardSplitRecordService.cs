using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardSplitRecordService 的服务接口:ItCardSplitRecordServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItCardSplitRecordService : ItCardSplitRecordServiceAuto
    {
    }
}
