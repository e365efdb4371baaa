using System.Data;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 会员信息
    /// </summary>
    [ServiceContract]
    public interface IMemberInfoService : IMemberInfoServiceAuto
    {
        /// <summary>
        /// 获取数据MemberInfo
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="sSQL">SQL语句</param>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTableBySql1")]
        DataTable GetDataTableBySql(BaseUserInfo userInfo,string sSQL);
    }
}
