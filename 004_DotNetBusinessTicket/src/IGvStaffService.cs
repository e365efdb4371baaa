using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 从业人员
    /// </summary>
    [ServiceContract]
    public interface IGvStaffService : IGvStaffServiceAuto
    {
        #region Add 添加记录
        #region public string Add(BaseUserInfo userInfo, GvStaffEntity entity, bool identity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="entity">实体信息</param>
        /// <param name="identity">主键是否由数据库自动生成</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态说明</param>
        /// <returns>Id</returns>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, GvStaffEntity entity, bool identity, out string statusCode, out string statusMessage);
        #endregion
        #endregion
    }
}
