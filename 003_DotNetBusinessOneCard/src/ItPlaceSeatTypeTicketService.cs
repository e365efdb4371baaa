/*
 * Extends the generated seat-type ticket contract with a batch insert that receives two entity
 * lists in a single call.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 场馆座位类型票卡对应关系接口服务类
    /// </summary>
    [ServiceContract]
    public interface ItPlaceSeatTypeTicketService : ItPlaceSeatTypeTicketServiceAuto
    {
        /// <summary>
        /// Published as BatchAdd, distinct from the inherited BatchAdd1; status code and message
        /// come back through the out parameters.
        /// </summary>
        [OperationContract(Name = "BatchAdd")]
        string BatchAdd(BaseUserInfo userInfo, List<tPlaceSeatTypeTicketEntity> entitiesList, List<tActivitySessionTicketInUseEntity> UseEntitiesList, out string statusCode, out string statusMessage);
    }
}
