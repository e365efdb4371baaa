using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 用户自定义功能
    /// </summary>
    [ServiceContract]
    public interface IFavoriteService : IFavoriteServiceAuto
    {
        #region BatchAdd 批量添加 +int BatchAdd(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">子功能模块</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchAdd2")]
        int BatchAdd(BaseUserInfo userInfo, string[] ids);
        #endregion
    }
}
