/*
 * Declares the stock service contract, adding one two-list Add operation on top of the inherited
 * generated operations.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IticketkindShopStockService服务接口   
    /// </summary>
    [ServiceContract]
    public partial interface IticketkindShopStockService : IticketkindShopStockServiceAuto
    {
        /// <summary>
        /// WCF matches operations by name, so this overload needs the distinct name "AddStockLists"
        /// to coexist with the other Add.
        /// </summary>
        [OperationContract(Name = "AddStockLists")]
        string Add(BaseUserInfo userInfo, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, out string statusCode, out string statusMessage);
    }
}
