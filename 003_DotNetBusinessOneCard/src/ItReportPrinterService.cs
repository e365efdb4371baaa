using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tReportPrinter服务接口：tReportPrinterService 在 ItReportPrinterServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItReportPrinterService : ItReportPrinterServiceAuto
    {
    }
}
