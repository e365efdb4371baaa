/*
 * Extends the generated area service contract with one extra operation that receives a whole area
 * entity.
 */
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 接口服务：区域 服务接口
	/// 修改日期:2016-11-28 17:20
	/// </summary>
	[ServiceContract]
    public interface ItPlaceAreaService : ItPlaceAreaServiceAuto
	{
        /// <summary>
        /// Kept separate from the inherited SetDeleted operations by its own name.
        /// </summary>
        [OperationContract(Name = "DeleteNew")]
        int DeleteNew(BaseUserInfo userInfo, tPlaceAreaEntity tPlaceAreaEntity);
    }
}
