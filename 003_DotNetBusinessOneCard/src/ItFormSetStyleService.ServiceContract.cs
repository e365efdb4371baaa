/*
 * Adds one Add operation that takes separate lists of entities to add and to update.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>类型服装套系明细表，服务接口</summary>
    [ServiceContract]
    public partial interface ItFormSetStyleService : ItFormSetStyleServiceAuto
    {
        /// <summary>
        /// Named Add so it does not clash with the inherited Add1 operation.
        /// </summary>
        [OperationContract(Name = "Add")]
        string Add(BaseUserInfo userInfo, List<tFormSetStyleEntity> AddentityLst, List<tFormSetStyleEntity> UpdateentityLst, out string statusCode, out string statusMessage);
    }
}
