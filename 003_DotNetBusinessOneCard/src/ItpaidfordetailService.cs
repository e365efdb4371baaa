namespace DotNet.Business.OneCard
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using DotNet.Utilities;
    /// <summary>
    /// 缴费数据详情服务
    /// </summary>
    [ServiceContract]
    public interface ItpaidfordetailService : ItpaidfordetailServiceAuto
    {
        #region 更新缴费数据详情,根据缴费主表code删除，再新增数据
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">缴费主表</param>
        /// <param name="tpaidfordetailCode">需要修改的数据</param>
        /// <returns>是否成功</returns>
        [OperationContract(Name = "DeletedAll")]
        bool DeletedAll(BaseUserInfo userInfo, string code, List<string> tpaidfordetailCode);
        #endregion

        #region string SaveMain(保存缴费主表和缴费数据详情)
        /// <summary>
        /// 保存缴费主表和缴费数据详情
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tpaidformainEntity">缴费主表</param>
        /// <param name="ticketpaywayEntityLst">缴费跳转数据</param>
        /// <param name="tPayInfoEntity">消费记录明细</param>
        /// <param name="tpaidfordetailEntityLst">缴费数据</param>
        /// <param name="ticketmoneyListEntityLst">缴费结账</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SaveMain1")]
        string SaveMain(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新修改后开卡的数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="cardEntityLst">卡数据</param>
        /// <param name="saledlist">批量修改卡售卡表</param>
        /// <param name="AllcardEntityLst">卡库存</param>
        /// <param name="tpaidformainEntity">缴费主表</param>
        /// <param name="ticketpaywayEntityLst">缴费跳转数据</param>
        /// <param name="tPayInfoEntityLst">消费记录明细</param>
        /// <param name="tpaidfordetailEntityLst">缴费数据</param>
        /// <param name="ticketmoneyListEntityLst">缴费结账</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SaveMainPremake")]
        string SaveMainPremake(BaseUserInfo userInfo, List<cardEntity> cardEntityLst, List<tcardsaledEntity> saledlist, List<tAllcardEntity> AllcardEntityLst, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 添加开卡数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">开卡信息</param>
        /// <param name="ticketmoneyListEntity">结账明细</param>
        /// <param name="memberInfoEntity">会员实体</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>新记录的Id</returns>
        [OperationContract(Name = "AddCard1")]
        string AddCard(BaseUserInfo userInfo, cardEntity entity, List<ticketmoneyListEntity> ticketmoneyListEntity, MemberInfoEntity memberInfoEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 添加开卡数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">开卡信息</param>
        /// <param name="ticketmoneyListEntity">结账明细</param>
        /// <param name="memberInfoEntity">会员实体</param>
        /// <param name="AllcardEntity">初始化库存数量</param>
        /// <param name="saledlist">批量售卡表数据</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>新记录的Id</returns>
        [OperationContract(Name = "AddCard2")]
        string AddCard(BaseUserInfo userInfo, cardEntity entity, List<ticketmoneyListEntity> ticketmoneyListEntity, MemberInfoEntity memberInfoEntity, tAllcardEntity AllcardEntity, List<tcardsaledEntity> saledlist, out string statusCode, out string statusMessage);

        /// <summary>
        /// 添加多个开卡数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="tpaidfordetailEntitylist">预开卡的数据</param>
        /// <param name="entity">开卡信息</param>
        /// <param name="ticketmoneyListEntity">结账明细</param>
        /// <param name="memberInfoEntity">会员实体</param>
        /// <param name="AllcardEntity">初始化库存数量</param>
        /// <param name="saledlist">批量售卡表数据</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>新记录的Id</returns>
        [OperationContract(Name = "AddCard3")]
        string AddCard(BaseUserInfo userInfo, List<tpaidfordetailEntity> tpaidfordetailEntitylist, cardEntity entity, List<ticketmoneyListEntity> ticketmoneyListEntity, MemberInfoEntity memberInfoEntity, tAllcardEntity AllcardEntity, List<tcardsaledEntity> saledlist, out string statusCode, out string statusMessage);

        /// <summary>
        /// 缴费类型为饮食的信息保存
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tpaidformainEntity">缴费主表</param>
        /// <param name="ticketpaywayEntityLst">缴费跳转数据</param>
        /// <param name="tPayInfoEntityLst">消费记录明细</param>
        /// <param name="tpaidfordetailEntityLst">缴费数据</param>
        /// <param name="ticketmoneyListEntityLst">缴费结账</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SaveMain2")]
        string SaveMain(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 团体售卡保存
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tpaidformainEntity">缴费主表</param>
        /// <param name="ticketpaywayEntityLst">缴费跳转数据</param>
        /// <param name="tPayInfoEntityLst">消费记录明细</param>
        /// <param name="tpaidfordetailEntityLst">缴费数据</param>
        /// <param name="ticketmoneyListEntityLst">缴费结账</param>
        /// <param name="tbticketsaledetailEntityLst">售票子表数据</param>
        /// <param name="socialAddMoneyEntityLst">团体追加金额</param>
        /// <param name="tbticketsaleEntity">售票主表</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "GroupSaleCardSave")]
        string GroupSaleCardSave(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tPayInfoEntity> tPayInfoEntityLst, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tbticketsaledetailEntity> tbticketsaledetailEntityLst, List<socialAddMoneyEntity> socialAddMoneyEntityLst, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage);
        #endregion
        #region 充值退款
        /// <summary>
        /// 取消最近一次扣费
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tpaidformainEntity">缴费表</param>
        /// <param name="tpaidfordetailEntityLst">缴费数据详细表</param>
        /// <param name="ticketmoneyListEntityLst">缴费结账表</param>
        /// <param name="ticketpaywayEntityLst">缴费跳转表</param>
        /// <param name="socialAddMoneyEntity">团体组转追加数据表</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>是否成功</returns>
        [OperationContract(Name = "CancelOrder")]
        bool CancelOrder(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<tpaidfordetailEntity> tpaidfordetailEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<ticketpaywayEntity> ticketpaywayEntityLst, socialAddMoneyEntity socialAddMoneyEntity, out string statusCode, out string statusMessage);
        #endregion
    }

}
