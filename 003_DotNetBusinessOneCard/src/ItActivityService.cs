/*
 * Adds three AddAll operations to the tActivity contract. Each takes several lists in one call and
 * returns a string, with statusCode and statusMessage as out values. All three share one C# name,
 * so the Names AddAll1 to AddAll3 keep them apart on the wire.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Business;
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.ServiceModel;
    /// <summary>
    /// tActivity管理
    /// </summary>
    [ServiceContract]
    public interface ItActivityService : ItActivityServiceAuto
    {
        [OperationContract(Name = "AddAll1")]
        string AddAll(BaseUserInfo userInfo, List<tActivityAll> tActivityAllLst, out string statusCode, out string statusMessage);
        [OperationContract(Name = "AddAll2")]
        string AddAll(BaseUserInfo userInfo, List<tActivitySessionRoom> tActivityAllLst, List<tActivityEntity> tActivitylist, List<tPlaceAdminEntity> placelist, out string statusCode, out string statusMessage);
        /// <summary>
        /// Takes the same lists as AddAll2 plus a tActivitySessionTicketInUseEntity list.
        /// </summary>
        [OperationContract(Name = "AddAll3")]
        string AddAll(BaseUserInfo userInfo, List<tActivitySessionRoom> tActivityAllLst, List<tActivityEntity> tActivitylist, List<tPlaceAdminEntity> placelist, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst, out string statusCode, out string statusMessage);
     
	}
}
