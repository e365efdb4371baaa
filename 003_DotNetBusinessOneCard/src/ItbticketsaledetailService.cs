using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tbticketsaledetailService  的摘要说明。
	/// </summary>
	[ServiceContract]
	public interface ItbticketsaledetailService : ItbticketsaledetailServiceAuto
	{
		/// <summary>
		/// 获取实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="tb_ticketsale_detail_id">本实体的tb_ticketsale_detail_id。</param>
		/// <returns>返回本实体。</returns>
		[OperationContract(Name = "GetEntityBytb_ticketsale_detail_id1")]
		tbticketsaledetailEntity GetEntityBytb_ticketsale_detail_id(BaseUserInfo userInfo, string tb_ticketsale_detail_id);
	}
}
