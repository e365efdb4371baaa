/*
 * Extends the generated PosPanDianMain contract with operations that take a main entity plus a
 * list of related entities and report results through statusCode and statusMessage out parameters.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 盘点
    /// </summary>
    [ServiceContract]
    public interface IPosPanDianMainService : IPosPanDianMainServiceAuto
    {
        /// <summary>
        /// The distinct operation Name lets this overload coexist with the inherited Add, which WCF
        /// would otherwise reject as a duplicate operation.
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<PosPanDianDetailEntity> PosPanDianDetailEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// Returns nothing, so callers read the outcome only from statusCode and statusMessage.
        /// </summary>
        [OperationContract(Name = "Update2")]
        void Update(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage);

        [OperationContract(Name = "盘点保存1")]
        string 盘点保存(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<PosPanDianDetailEntity> PosPanDianDetailEntityLst, out string statusCode, out string statusMessage);


        /// <summary>
        /// Also void; the outcome comes back only through the out parameters.
        /// </summary>
        [OperationContract(Name = "盘点审核1")]
        void 盘点审核(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<string>  UpdateLst, out string statusCode, out string statusMessage);

    }
}
