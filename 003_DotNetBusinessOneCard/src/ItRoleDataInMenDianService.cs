using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoleDataInMenDian服务接口：tRoleDataInMenDianService 在 ItRoleDataInMenDianServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItRoleDataInMenDianService : ItRoleDataInMenDianServiceAuto
    {
    }
}
