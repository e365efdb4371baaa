/*
 * Extends the CateringMainServiceAuto contract with a single call that takes the main entity
 * together with detail, table and table-record lists. It also adds two update calls that take SQL
 * text lists plus detail lists.
 */
using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    [ServiceContract]
    public interface ICateringMainService : ICateringMainServiceAuto
    {
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, DotNet.Business.OneCard.CateringMainEntity CateringMainEntity, List<CateringDetailEntity> CateringDetailEntityLst, List<CanYinTableEntity> CanYinTableEntityLst,List<CateringTableRcordEntity> CateringTableRcordEntityLst, 
            out string statusCode, out string statusMessage);
        [OperationContract(Name = "Update2")]
        string Update(BaseUserInfo userInfo, List<string> UpdateSql, List<CateringDetailEntity> CateringDetailEntityLst,  out string statusCode, out string statusMessage);
        /// <summary>
        /// Its wire name is Update21, because Update2 is already the name of the Update overload
        /// above and inherited operations share one name space.
        /// </summary>
        [OperationContract(Name = "Update21")]
        string Update2(BaseUserInfo userInfo, List<string> UpdateSql, List<CateringDetailEntity> CateringDetailEntityLst, out string statusCode, out string statusMessage);
    }
}
