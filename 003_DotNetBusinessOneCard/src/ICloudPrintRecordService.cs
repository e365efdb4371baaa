using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CloudPrintRecord 服务的业务操作
    /// </summary>
    [ServiceContract]
    public interface ICloudPrintRecordService : ICloudPrintRecordServiceAuto
    {
    }
}
