using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tPlaceAdmin服务接口：tPlaceAdminService 在 ItPlaceAdminServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItPlaceAdminService : ItPlaceAdminServiceAuto
    {
    }
}
