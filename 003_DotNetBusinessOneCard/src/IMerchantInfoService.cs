using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 商户信息
    /// </summary>
    [ServiceContract]
    public interface IMerchantInfoService : IMerchantInfoServiceAuto
    {
        /// <summary>
        /// 带删除标志的更新
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "UpdateWithCheck1")]
        int UpdateWithCheck(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 新增商户
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "AddWithCheck1")]
        string AddWithCheck(BaseUserInfo userInfo, MerchantInfoEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 删除，通过判断子账户是否存在
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeletedNew1")]
        int SetDeletedNew(BaseUserInfo userInfo, string id);
    }
}
