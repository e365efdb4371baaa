/*
 * Extends the generated card contract with card workflow operations that each carry several
 * related entities in one request. These pair a card with an m3detail record (PutIn, Premake2),
 * send lists of cards, details and pre-make records (YuZhi, Premake), combine a card with payment
 * and sale records (AddStaffCard), or link a card to a stock entry (BindICCard). Most of them
 * report back through statusCode and statusMessage out parameters next to their return value.
 * GetDataTableBySql takes a SQL string from the caller and returns a DataTable.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Inheriting IcardServiceAuto folds every inherited operation into this contract, so clients
    /// of IcardService also see GetDataTable1, BatchUpdate1 and the rest. Operation Names must
    /// therefore stay unique across both interfaces.
    /// </summary>
    [ServiceContractAttribute]
    public interface IcardService : IcardServiceAuto
    {
        #region 方法
        #region 更改修改
        /// <summary>
        /// This BatchUpdate overloads the inherited one, which takes a cardEntity[] and is exposed
        /// as BatchUpdate1. Here a card list travels with a tbticketsaleEntity, a
        /// tCardResCountEntity list and a tbticketsaleListEntity list in one request, and one
        /// status pair reports back.
        /// </summary>
        [OperationContract(Name = "BatchUpdate")]
        int BatchUpdate(BaseUserInfo userInfo, List<cardEntity> cardEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tCardResCountEntity> tCardResCountEntityLst, List<tbticketsaleListEntity> cardlist, out string statusCode, out string statusMessage);
        #endregion
        #region 入库
        /// <summary>
        /// PutIn pairs one cardEntity with one m3detailEntity. Premake2 adds a
        /// CardPreMakeRecordEntity to that pair, and Premake takes lists of all three.
        /// </summary>
        [OperationContract(Name = "PutIn")]
        string PutIn(BaseUserInfo userInfo, cardEntity cardEntity, m3detailEntity m3detailEntity, out string statusCode, out string statusMessage);
        #endregion
        #region 发卡预制
        /// <summary>
        /// Premake2 is the single-entity form and keeps its own wire name, so clients can tell it
        /// apart from the list form named Premake.
        /// </summary>
        [OperationContract(Name = "Premake2")]
        string Premake2(BaseUserInfo userInfo, CardPreMakeRecordEntity CardPreMakeRecordEntity, cardEntity cardEntity, m3detailEntity m3detailEntity, out string statusCode, out string statusMessage);
        #endregion
        #region 数据预制
        /// <summary>
        /// 数据预制
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="m3detailEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "YuZhi")]
        string YuZhi(BaseUserInfo userInfo, List<cardEntity> cardEntityLst, List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage);
        #endregion
        #region 预制卡片
        /// <summary>
        /// 预制卡片
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="CardPreMakeRecordEntityLst"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="m3detailEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Premake")]
        string Premake(BaseUserInfo userInfo, List<CardPreMakeRecordEntity> CardPreMakeRecordEntityLst, List<cardEntity> cardEntityLst, List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage);
        #endregion
        #region 新增删除
        /// <summary>
        /// SetDeletedNew takes only an id, like the inherited SetDeleted1, but it is a separate
        /// operation under its own Name.
        /// </summary>
        [OperationContract(Name = "SetDeletedNew")]
        int SetDeletedNew(BaseUserInfo userInfo, string id);
        #endregion
        #region 获取实体
        /// <summary>
        /// 根据SQL获取表
        /// </summary>
        /// <param name="sSQL">sSQL</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = "GetDataTableBySql")]
        DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL);
        #endregion
        #region 员工发卡
        /// <summary>
        /// 添加新统筹内卡
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态说明</param>
        /// <returns>实体Id</returns>
        [OperationContract(Name = "AddStaffCard")]
        string AddStaffCard(BaseUserInfo userInfo, cardEntity entity, tpaidformainEntity tpaidformainEntity, tpaidfordetailEntity tpaidfordetailEntity, tAllcardEntity tAllcardEntity, List<tcardsaledEntity> tcardsaledEntityLst, out string statusCode, out string statusMessage);
        #endregion
        #region 添加新卡
        /// <summary>
        /// AddNew has the same shape as the inherited Add1, a single cardEntity with a string
        /// result and the status pair, yet clients call it as a different operation.
        /// </summary>
        [OperationContract(Name = "AddNew")]
        string AddNew(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage);
        #endregion
        #region 协议初始化判重
        /// <summary>
        /// IniUpdate matches Update1's shape, an int result plus statusCode and statusMessage for
        /// one cardEntity, under its own Name.
        /// </summary>
        [OperationContract(Name = "IniUpdate")]
        int IniUpdate(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage);
        #endregion
        #region 更新卡信息
        /// <summary>
        /// 补办卡
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "UpdateCardWithStaff")]
        int UpdateCardWithStaff(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage);
        #endregion
        #region 添加新卡
        /// <summary>
        /// 添加卡与职工联动
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态说明</param>
        /// <returns>实体Id</returns>
        [OperationContract(Name = "AddCardWithStaff")]
        string AddCardWithStaff(BaseUserInfo userInfo, cardEntity entity, out string statusCode, out string statusMessage);
        #endregion
        #region 按身份证获取校园卡卡号
        /// <summary>
        /// 按身份证获取校园卡卡号
        /// </summary>
        /// <param name="PeopleID">身份证号码</param>
        /// <returns>校园卡卡号</returns>
        [OperationContract(Name = "GetCardnoByPeopleID")]
        string GetCardnoByPeopleID(BaseUserInfo userInfo, string PeopleID);
        #endregion
        #region IC卡绑定
        /// <summary>
        /// IC卡绑定
        /// </summary>
        /// <param name="entity">一卡通实体</param>
        /// <param name="cardStock">校园卡库存实体</param>
        /// <param name="userInfo">用户实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态说明</param>
        [OperationContract(Name = "BindICCard")]
        string BindICCard(BaseUserInfo userInfo, cardEntity entity, CardStockEntity cardStock, out string statusCode, out string statusMessage);
        #endregion
        #endregion
    }
}
