using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// 社保员保证金
	/// </summary>
    [ServiceContract]
    public interface ISocialMoneyRecordService : ISocialMoneyRecordServiceAuto
    {
        /// <summary>
        /// 保存社保员保证金  
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">社保员保证金实体</param>
        /// <param name="tbticketsaleEntity">门票实体</param>
        /// <param name="statusCode">外部系统返回状态代码</param>
        /// <param name="statusMessage">外部系统返回状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage);
    }
}
