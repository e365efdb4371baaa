/*
 * Extends the generated charge-main service contract with two extra operations, each taking one
 * main entity together with its list of detail entities in a single call and reporting the outcome
 * through status code and message out parameters.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>

    /// 接口类
    /// </summary>
    [ServiceContract]
    public partial interface ItMoneyInChargeMainService:ItMoneyInChargeMainServiceAuto
    {
        /// <summary>
        /// Takes the same parameters as SaveNew; the explicit Name sets this operation's service
        /// name apart from SaveNew's.
        /// </summary>
        [OperationContract(Name = "SaveNew2")]
        string SaveNew2(BaseUserInfo userInfo, tMoneyInChargeMainEntity entity, List<tMoneyInChargeDetailEntity> tMoneyInChargeDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// The detail list travels with its main entity, so the service receives both in one
        /// request.
        /// </summary>
        [OperationContract(Name = "SaveNew")]
        string SaveNew(BaseUserInfo userInfo, tMoneyInChargeMainEntity entity, List<tMoneyInChargeDetailEntity> tMoneyInChargeDetailEntityLst
          , out string statusCode, out string statusMessage);
    }
}
