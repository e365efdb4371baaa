using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    
    /// <summary>
	/// 社保意外险初始化表服务接口
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IsocialiniService : IsocialiniServiceAuto
    {
        /// <summary>
        /// 根据社保身份编码获取用户信息
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="SocialCode">社保身份编码</param>
        /// <returns>实体对象</returns>
        [OperationContract(Name = "GetEntityBySocialCode1")]
        socialiniEntity GetEntityBySocialCode(BaseUserInfo userInfo, string SocialCode);
    }
}
