using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务中心
    /// 服务接口
    /// ( auto )
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IsightareamainService : IsightareamainServiceAuto
    {
        #region AddNew()

        /// <summary>
        /// 新建业务中心数据
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "AddNew1")]
        string AddNew(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 区域复制
        /// <summary>
        /// 区域复制
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Copy1")]
        string Copy(BaseUserInfo userInfo, string id, out string statusCode, out string statusMessage);
        #endregion
    }

}
