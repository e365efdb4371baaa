/*
 * Adds two Add overloads to the inherited service contract. One takes entity lists plus update
 * strings; the other takes a count-record entity with a SQL string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>门店分账记录表，服务接口</summary>
    [ServiceContract]
    public partial interface ItFenSoldalixRecordService : ItFenSoldalixRecordServiceAuto
    {
        /// <summary>
        /// The wire name Add keeps this distinct from the inherited Add1 and from Add2 below.
        /// </summary>
        [OperationContract(Name = "Add")]
        string Add(BaseUserInfo userInfo, List<tFenSoldalixRecordEntity> tFenSoldalixRecordEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);

        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, tShopCountRecordEntity tShopCountRecordEntity, string sql, out string statusCode, out string statusMessage);
    }
}
