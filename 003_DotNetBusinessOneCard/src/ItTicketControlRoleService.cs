using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tTicketControlRole服务接口：tTicketControlRoleService 在 ItTicketControlRoleServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItTicketControlRoleService : ItTicketControlRoleServiceAuto
    {
    }
}
