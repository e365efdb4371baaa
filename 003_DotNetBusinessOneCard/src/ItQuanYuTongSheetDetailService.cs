using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tQuanYuTongSheetDetail服务接口：tQuanYuTongSheetDetailService 在 ItQuanYuTongSheetDetailServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItQuanYuTongSheetDetailService : ItQuanYuTongSheetDetailServiceAuto
    {
    }
}
