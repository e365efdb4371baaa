/*
 * Extends the generated plan contract with two operations, each taking a plan together with its
 * allow-times and detail lists in one call, returning a string and reporting the outcome through
 * statusCode and statusMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tZLYouHuiPlan服务接口：tZLYouHuiPlanService 在 ItZLYouHuiPlanServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItZLYouHuiPlanService : ItZLYouHuiPlanServiceAuto
    {
        /// <summary>
        /// WCF needs each operation name in a contract to be unique, so this save gets an explicit
        /// Name apart from the inherited ones.
        /// </summary>
        [OperationContract(Name = "SaveNew")]
        string SaveNew(BaseUserInfo userInfo, tZLYouHuiPlanEntity entity, List<tZLYouHuiPlanAllowTimesEntity> tZLYouHuiPlanAllowTimesEntityLst, List<tZLYouHuiPlanDetailEntity> tMoneyInChargeDetailEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// Has the same parameters as SaveNew but is exposed under its own operation name.
        /// </summary>
        [OperationContract(Name = "SaveNew2")]
        string SaveNew2(BaseUserInfo userInfo, tZLYouHuiPlanEntity entity, List<tZLYouHuiPlanAllowTimesEntity> tZLYouHuiPlanAllowTimesEntityLst, List<tZLYouHuiPlanDetailEntity> tMoneyInChargeDetailEntityLst, out string statusCode, out string statusMessage);

    }
}
