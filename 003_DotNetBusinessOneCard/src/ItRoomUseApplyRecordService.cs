using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseApplyRecord服务接口：tRoomUseApplyRecordService 在 ItRoomUseApplyRecordServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseApplyRecordService : ItRoomUseApplyRecordServiceAuto
    {
    }
}
