using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 服务选项
    /// </summary>
    [ServiceContract]
    public interface IOptionInfoService : IOptionInfoServiceAuto
    {
        #region GetMaxSortCode 获取最大排序码
        #region public string GetMaxSortCode(BaseUserInfo userInfo, string ParentId)
        /// <summary>
        /// 获取最大排序码
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="ParentId">上级Id</param>
        /// <returns>最大排序码</returns>
        [OperationContract(Name = "GetMaxSortCode")]
        string GetMaxSortCode(BaseUserInfo userInfo, string ParentId);
        #endregion
        #endregion
    }
}
