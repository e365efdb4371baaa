using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 会员卡应用层接口
    /// </summary>
    [ServiceContract]
    public interface ItVIPMemberCardService : ItVIPMemberCardServiceAuto
    {



        #region 方法签名

        /// <summary>
        /// 更新会员卡信息 餐盘和会员卡信息放在一个表里面，前台传过来的所有数据，在后台会分几个表去保存
        /// </summary>
        /// <param name="UserInfo"></param>
        /// <param name="tVIPMemberCardEntity">卡内暂存信息和卡内其他信息存储表</param>
        /// <param name="tCardResCountEntityLst">卡资源数量表</param>
        /// <param name="tCardNoAndPeopleEntityEntityLst">员工卡信息表</param>
        /// <param name="cardEntity">餐盘卡号表</param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Update3")]
        string Update(DotNet.Utilities.BaseUserInfo UserInfo, tVIPMemberCardEntity tVIPMemberCardEntity, List<tCardResCountEntity> tCardResCountEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, cardEntity cardEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新员工卡信息，加入员工卡信息
        /// </summary>
        /// <param name="UserInfo"></param>
        /// <param name="tCardNoAndPeopleEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Update2")]
        string Update(DotNet.Utilities.BaseUserInfo UserInfo, tCardNoAndPeopleEntity tCardNoAndPeopleEntity, BaseStaffNewEntity BaseStaffNewEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 作废领卡
        /// </summary>
        /// <param name="UserInfo"></param>
        /// <param name="Cardno"></param>
        /// <param name="IDNumber"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "DeleteVipMember")]
        string DeleteVipMember(DotNet.Utilities.BaseUserInfo UserInfo, string Cardno,string IDNumber, out string statusCode, out string statusMessage);

        /// <summary>
        /// 从会员卡中扣余额
        /// </summary>
        /// <param name="UserInfo">用户信息</param>
        /// <param name="pay">支付信息</param>
        /// <param name="cardid">会员卡号</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "Pay")]
        string Pay(DotNet.Utilities.BaseUserInfo UserInfo, tPayInfoEntity pay,decimal paymoney, string cardid,out string statusCode, out string statusMessage);

        /// <summary>
        /// 给会员卡退款
        /// </summary>
        /// <param name="UserInfo">用户信息</param>
        /// <param name="refundpay">新的支付信息</param>
        /// <param name="refundmoney">退款金额</param>
        /// <param name="oldpayid">旧的支付消费Id</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "refund")]
        string refund(DotNet.Utilities.BaseUserInfo UserInfo, tPayInfoEntity refundpay, decimal refundmoney, string oldpayid, out string statusCode, out string statusMessage);


        #endregion















    }
}
