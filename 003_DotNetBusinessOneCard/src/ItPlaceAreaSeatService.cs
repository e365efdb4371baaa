/*
 * Extends the generated area-seat service contract with one operation that receives an area
 * together with its list of seats.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 区域座位接口服务类
    /// </summary>
    [ServiceContract]
    public interface ItPlaceAreaSeatService : ItPlaceAreaSeatServiceAuto
    {
        /// <summary>
        /// Published as Add, apart from the inherited Add1, because each operation in a WCF
        /// contract needs a unique name.
        /// </summary>
        [OperationContract(Name = "Add")]
        string Add(BaseUserInfo userInfo, tPlaceAreaEntity tPlaceAreaEntity, List<tPlaceAreaSeatEntity> tPlaceAreaSeatEntityLst,
            out string statusCode, out string statusMessage);
    }
}
