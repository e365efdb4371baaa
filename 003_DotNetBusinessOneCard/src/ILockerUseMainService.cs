using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The extended contract inherits every auto operation. WCF accepts an inherited contract only
    /// when the base interface also has ServiceContract, which ILockerUseMainServiceAuto does.
    /// </summary>
    [ServiceContract]
    public interface ILockerUseMainService : ILockerUseMainServiceAuto
    {
        /// <summary>
        /// 寄存更新
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="LockerUseMainEntity"></param>
        /// <param name="tequipdetailEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, LockerUseMainEntity LockerUseMainEntity, tequipdetailEntity tequipdetailEntity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 寄存添加,循环寄存使用
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="LockerUseMainEntity"></param>
        /// <param name="LockerUseDetaiEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Add3")]
        string Add(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockerUseMainEntity LockerUseMainEntity, LockerUseDetaiEntity LockerUseDetaiEntity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tequipdetailEntity"></param>
        /// <param name="LockerUseMainEntity"></param>
        /// <param name="LockerUseDetaiEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Update2")]
        string Update(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockerUseMainEntity LockerUseMainEntity, LockerUseDetaiEntity LockerUseDetaiEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// List form of the combined update. The three lists are passed separately, so the pairing
        /// between equipment, main and detail records is up to the implementation.
        /// </summary>
        [OperationContract(Name = "Update3")]
        string Update(BaseUserInfo userInfo, List<tequipdetailEntity> tequipdetailEntityLst, List<LockerUseMainEntity> LockerUseMainEntityLst, List<LockerUseDetaiEntity> LockerUseDetaiEntityLst, out string statusCode, out string statusMessage);

    }

}
