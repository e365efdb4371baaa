using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PurchaseInStockMain
    /// 采购入库单，实现数据接口的定义。
    /// </summary>
    [ServiceContract]
    public interface IPurchaseInStockMainService : IPurchaseInStockMainServiceAuto
    {
        /// <summary>
        /// 修改盘点单和明细表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="POSInStockSheetEntity">盘点单表实体</param>
        /// <param name="POSInStockSheetDetailEntityLst">盘点单明细实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "Update2")]
        void Update(BaseUserInfo userInfo, POSPanDianSheetEntity POSInStockSheetEntity, List<POSPanDianSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 添加盘点单和明细表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="POSInStockSheetEntity">盘点单表实体</param>
        /// <param name="POSInStockSheetDetailEntityLst">盘点单明细实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, POSPanDianSheetEntity POSInStockSheetEntity, List<POSPanDianSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 采购入库单
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="POSInStockSheetEntity">采购入库单表实体</param>
        /// <param name="POSInStockSheetDetailEntityLst">采购入库单明细实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "Add3")]
        string Add(BaseUserInfo userInfo, POSInStockSheetEntity POSInStockSheetEntity, List<POSInStockSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 修改采购入库单和明细表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="POSInStockSheetEntity">采购入库单表实体</param>
        /// <param name="POSInStockSheetDetailEntityLst">采购入库单明细实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "Update3")]
        void Update(BaseUserInfo userInfo, POSInStockSheetEntity POSInStockSheetEntity, List<POSInStockSheetDetailEntity> POSInStockSheetDetailEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// POS机，采购入库
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="PurchaseInStockMainEntity">采购入库单实体</param>
        /// <param name="PurchaseInStockEntityLst">采购入库明细实体列表</param>
        /// <param name="ticketkindShopEntityLst">门店库存实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "Add4")]
        string Add(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<PurchaseInStockEntity> PurchaseInStockEntityLst, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// POS机，采购入库
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="PurchaseInStockMainEntity">采购入库单实体</param>
        /// <param name="PurchaseInStockEntityLst">采购入库明细实体列表</param>
        /// <param name="ticketkindEntityLst">卡类型实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "Update4")]
        void Update(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<PurchaseInStockEntity> PurchaseInStockEntityLst, List<ticketkindEntity> ticketkindEntityLst, out string statusCode, out string statusMessage);
        /// <summary>
        /// 删除采购入库单
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ID">采购入库单编号</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "Deleted1")]
        void Deleted(BaseUserInfo userInfo, string ID, out string statusCode, out string statusMessage);
        /// <summary>
        /// POS机，采购入库，直接入门店库房
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="PurchaseInStockMainEntity">采购入库单实体</param>
        /// <param name="ticketkindShopEntityLst">门店库存实体列表</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态消息</param>
        [OperationContract(Name = "Update5")]
        void Update(BaseUserInfo userInfo, PurchaseInStockMainEntity PurchaseInStockMainEntity, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage);
    }
}
