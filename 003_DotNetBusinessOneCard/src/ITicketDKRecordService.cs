using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;


namespace DotNet.Business.OneCard
{
	/// <summary>
	/// ITicketDKRecord契约
	/// </summary>
	[ServiceContract]
	public interface ITicketDKRecordService : ITicketDKRecordServiceAuto
	{
		/// <summary>
		/// 保存主体数据
		/// </summary>
		/// <param name="userInfo">用户</param>
		/// <param name="CZRecordEntity">售卡实体</param>
		/// <param name="tpaidformainEntity">退补票表实体</param>
		/// <param name="ticketpaywayEntityLst">支付方式表实体集合</param>
		/// <param name="tPayInfoEntityLst">支付信息表实体集合</param>
		/// <param name="tpaidfordetailEntity">退补票方式表实体</param>
		/// <param name="TicketDKRecordEntityLst">体卡记录表实体集合</param>
		/// <param name="TicketYHRecordEntity">月票优惠金额记录表</param>
		/// <param name="statusCode">反馈码</param>
		/// <param name="statusMessage">反馈信息</param>
		/// <returns></returns>
		[OperationContract(Name = "SaveMain")]
		string SaveMain(BaseUserInfo userInfo,CZRecordEntity CZRecordEntity,tpaidformainEntity tpaidformainEntity,List<ticketpaywayEntity>  ticketpaywayEntityLst,List<tPayInfoEntity>  tPayInfoEntityLst,tpaidfordetailEntity tpaidfordetailEntity,List<TicketDKRecordEntity>  TicketDKRecordEntityLst,TicketYHRecordEntity TicketYHRecordEntity,out string statusCode, out string statusMessage);
	}
}
