using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tQuanYuTongSheet服务接口：tQuanYuTongSheetService 在 ItQuanYuTongSheetServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItQuanYuTongSheetService : ItQuanYuTongSheetServiceAuto
    {
    }
}
