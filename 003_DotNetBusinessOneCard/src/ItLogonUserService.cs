using System;
using System.ServiceModel;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 登录用户
    /// </summary>
    [ServiceContract]
    public interface ItLogonUserService : ItLogonUserServiceAuto
    {
        /// <summary>
        /// 注册账户
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">登录用户</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回提示消息</param>
        /// <returns>主键Id</returns>
        [OperationContract(Name = "AddNew")]
        String AddNew(BaseUserInfo userInfo, tLogonUserEntity entity, out string statusCode, out string statusMessage);
    }
}
