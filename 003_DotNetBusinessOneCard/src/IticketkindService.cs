/*
 * Declares a WCF service contract that extends the generated per-table contract with operations
 * that save a ticketkindEntity together with its related lists in a single call, such as room type
 * prices, shop links, spec groups and details, stock rows, card type prices and discounts, and
 * split-account settings. Each operation here returns a string and reports its outcome through
 * statusCode and statusMessage out parameters, so clients read both the return value and the out
 * values. Several methods share the C# names Add and Update, and WCF needs a distinct operation
 * name within a contract, including inherited operations. For that reason every OperationContract
 * gives an explicit Name: "Add", "Add2", "Add3", "Add4", "Update", "Update2" and
 * "UpdateWithShopsAndStock". None of these match the "Add1" or "Update1" names used by
 * IticketkindServiceAuto. A new overload needs a Name that differs from all of these, otherwise
 * building the service host or client channel fails.
 */
using System.Collections.Generic;
using System.ServiceModel;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketkindService
    /// </summary>
    [ServiceContract]
    public interface IticketkindService : IticketkindServiceAuto
    {
        /// <summary>
        /// 新增自定义的门票信息
        /// </summary>
        [OperationContract(Name = "Add")]
        string Add(BaseUserInfo userInfo, ticketkindEntity entity, List<RoomTypeSpecialPriceEntity> RoomTypeSpecialPriceEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 修改自定义的门票信息
        /// </summary>
        [OperationContract(Name = "Update")]
        string Update(BaseUserInfo userInfo, ticketkindEntity entity, List<RoomTypeSpecialPriceEntity> RoomTypeSpecialPriceEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 新增餐饮商品
        /// </summary>
        [OperationContract(Name = "新增餐饮商品")]
        string 新增餐饮商品(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityAddLst, List<TicketGuiGeEntity> TicketGuiGeEntityLst, List<TicketGuiGeDetailEntity> TicketGuiGeDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 编辑餐饮商品
        /// </summary>
        [OperationContract(Name = "编辑餐饮商品")]
        string 编辑餐饮商品(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityAddLst, List<TicketGuiGeEntity> TicketGuiGeEntityLst, List<TicketGuiGeDetailEntity> TicketGuiGeDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// The wire name is set explicitly to the same text as the method name. Renaming the C#
        /// method therefore leaves the operation clients call unchanged, while editing the Name
        /// string changes it and breaks existing callers. Unlike Add分账配置, which takes a
        /// List&lt;string&gt; UpdateLst, this operation takes a list of tShopCountRecordEntity plus
        /// a single string UpdateLst. Its outcome comes back through the statusCode and
        /// statusMessage out parameters in the same way as the other operations here.
        /// </summary>
        [OperationContract(Name = "分账批量调整比例")]
        string 分账批量调整比例(BaseUserInfo userInfo, List<tShopCountRecordEntity> 账户分账, string UpdateLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 新增/修改商户分账比例
        /// </summary>
        [OperationContract(Name = "Add分账配置")]
        string Add分账配置(BaseUserInfo userInfo, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 新增节目票卖品信息、新增素材贴图svg信息
        /// </summary>
        [OperationContract(Name = "AddNew")]
        string AddNew(BaseUserInfo userInfo, ticketkindEntity entity, List<sightareadetailEntity> sightareadetailEntityLst, List<CardTypePriceEntity> CardTypePriceEntityLst, List<CardTypeDiscountEntity> CardTypeDiscountEntityLst, List<tTicketControlRoleEntity> tTicketControlRoleEntityLst, List<ticketkindspeEntity> ticketkindspeEntityLst, List<tShopSplitRulesEntity> tShopSplitRulesEntityLst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 修改节目票卖品信息、新增素材贴图svg信息
        /// </summary>
        [OperationContract(Name = "UpdateNew")]
        string UpdateNew(BaseUserInfo userInfo, ticketkindEntity entity, List<sightareadetailEntity> sightareadetailEntityLst, List<CardTypePriceEntity> CardTypePriceEntityLst, List<CardTypeDiscountEntity> CardTypeDiscountEntityLst, List<tTicketControlRoleEntity> tTicketControlRoleEntityLst, List<ticketkindspeEntity> ticketkindspeEntityLst, List<tShopSplitRulesEntity> tShopSplitRulesEntityLst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量导入零售商品
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, List<零售商品导入> 零售商品导入Lst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 新增零售商品
        /// </summary>
        [OperationContract(Name = "Add3")]
        string Add(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityLst, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 修改零售商品
        /// </summary>
        [OperationContract(Name = "UpdateWithShopsAndStock")]
        string Update(BaseUserInfo userInfo, ticketkindEntity entity, List<ticketkindShopEntity> ticketkindShopEntityLst, List<ticketkindShopStockEntity> 商品库存更新Lst, List<ticketkindShopStockEntity> 商品库存新增Lst, List<tShopCountSetEntity> tShopCountSetEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 禁/启用产品
        /// </summary>
        [OperationContract(Name = "Update2")]
        string Update(BaseUserInfo userInfo, ticketkindEntity entity, TimeCountPayEntity TimeCountPayEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 新增/编辑体验票、优惠票、联票
        /// </summary>
        [OperationContract(Name = "Add4")]
        string Add(BaseUserInfo userInfo, ticketkindEntity entity, TimeCountPayEntity TimeCountPayEntity, out string statusCode, out string statusMessage);
    }
}
