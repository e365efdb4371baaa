using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 人员信息
    /// </summary>
    [ServiceContract]
    public interface IBaseStaffNewService : IBaseStaffNewServiceAuto
    {
        /// <summary>
        /// 修改,并向tcardno写数据
        /// </summary>
        [OperationContract(Name = "Update2")]
        int Update(BaseUserInfo userInfo, BaseStaffNewEntity entity, tCardNoAndPeopleEntity tCardNoAndPeopleEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 删除某条数据
        /// </summary>
        [OperationContract(Name = "Delete1")]
        int Delete(BaseUserInfo userInfo, BaseStaffNewEntity entity);
    }
}
