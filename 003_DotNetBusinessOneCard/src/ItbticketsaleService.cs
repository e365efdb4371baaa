using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tbticketsaleService  的摘要说明。
	/// </summary>
	[ServiceContract]
	public interface ItbticketsaleService : ItbticketsaleServiceAuto
	{
		/// <summary>
		/// 售票机更新修改
		/// </summary>
		/// <param name="userInfo"></param>
		/// <param name="tbticketsaleEntity"></param>
		/// <param name="statusCode"></param>
		/// <param name="statusMessage"></param>
		/// <returns></returns>
		[OperationContract(Name = "UpdateUploadBefore1")]
		string UpdateUploadBefore(BaseUserInfo userInfo, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage);

		/// <summary>
		/// 获取实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="tb_ticketsale_id">本实体的tb_ticketsale_id。</param>
		/// <returns>返回本实体。</returns>
		[OperationContract(Name = "GetEntityBytb_ticketsale_id1")]
		tbticketsaleEntity GetEntityBytb_ticketsale_id(BaseUserInfo userInfo, string tb_ticketsale_id);

		#region 批量API

        #region 20160418, 取票时也会调用同步数据。
        /// <summary>
        /// 新增系统售票主表以及系统售票详表的数据，已经存在的则删除，然后再新增。并进行售票系统票务、出入库的交易
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tbticketsaleEntityLst"></param>
        /// <param name="tbticketsaledetailEntityLst"></param>
        /// <param name="tbticketsaleListEntityLst"></param>
        /// <param name="tbticketsalepayEntityLst"></param>
        /// <param name="tbticketsalezuhedetailEntityLst"></param>
        /// <param name="tbticketsalezuheListEntityLst"></param>
        /// <param name="tbticketsaleListIDEntityLst"></param>
        /// <param name="UpdateSql"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
		string AddAll(
			BaseUserInfo userInfo,
			List<tbticketsaleEntity> tbticketsaleEntityLst,            //售票主表
			List<tbticketsaledetailEntity> tbticketsaledetailEntityLst,//售票详表
			List<tbticketsaleListEntity> tbticketsaleListEntityLst,    //售票表号段详表
			List<tbticketsalepayEntity> tbticketsalepayEntityLst,      //售票支付
			List<tbticketsalezuhedetailEntity> tbticketsalezuhedetailEntityLst, //售票组合组号
			List<tbticketsalezuheListEntity> tbticketsalezuheListEntityLst,     //售票组合表号
			List<tbticketsaleListIDEntity> tbticketsaleListIDEntityLst, //售票是有表号的列表
			List<string> UpdateSql,
			out string statusCode, out string statusMessage);

        #endregion

        /// <summary>
        /// Takes a single sale header plus its detail rows and number-segment rows, unlike AddAll,
        /// which takes lists of every sale table. The explicit Name keeps operation names unique
        /// across the overloads this contract inherits, and clients bind to "UpdateUpload1" rather
        /// than to the method name. Changing the Name, the parameter names or their order breaks
        /// existing clients. The outcome comes back through statusCode and statusMessage, in the
        /// same way as the other write operations.
        /// </summary>
        [OperationContract(Name = "UpdateUpload1")]
        string UpdateUpload(
            BaseUserInfo userInfo,
            tbticketsaleEntity tbticketsaleEntity,            //售票主表
            List<tbticketsaledetailEntity> tbticketsaledetailEntityLst,//售票详表
            List<tbticketsaleListEntity> tbticketsaleListEntityLst,    //售票表号段详表
            out string statusCode, out string statusMessage);



        /// <summary>
        /// Uploads a sale header together with its card stock rows and detail rows in one call. The
        /// explicit Name fixes the wire name, so the C# method can be renamed without affecting
        /// clients, but changing "DSOrderBuildSaleBillNew1" breaks every client bound to it. WCF
        /// also uses parameter names as message element names, so renaming LocalUserInfo or any
        /// list parameter changes the contract as well. The result is reported through statusCode
        /// and statusMessage, like Add and Update.
        /// </summary>
        [OperationContract(Name = "DSOrderBuildSaleBillNew1")]
        string DSOrderBuildSaleBillNew(BaseUserInfo LocalUserInfo, tbticketsaleEntity tbticketsaleEntity, List<CardStockEntity> CardStockEntityLst, List<tbticketsaledetailEntity> tbticketsaledetailEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 后台取消锁票回调方法
        /// </summary>
        /// <param name="LocalUserInfo"></param>
        /// <param name="tbticketsaleEntity"></param>
        /// <param name="tbticketsaleListEntityLst">锁定当中保存的数据</param>
        /// <param name="tRoomUseInBookEntity"></param>
        /// <param name="UpdateLst"></param>
        /// <param name="RoomUpdateMsgLst"></param>
        /// <param name="tRoomUseInBookLstEntityLst"></param>
        /// <param name="tRoomUseInDetailEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "BackTicketLock1")]
        string BackTicketLock(BaseUserInfo LocalUserInfo, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleListEntityLst, tRoomUseInBookEntity tRoomUseInBookEntity, List<string> UpdateLst, List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 游客来取票
        /// </summary>
        /// <param name="LocalUserInfo"></param>
        /// <param name="tbticketsaleEntity"></param>
        /// <param name="tbticketsaleListEntityLst"></param>
        /// <param name="paylist"></param>
        /// <param name="tQuanYuTongSheetEntity"></param>
        /// <param name="tQuanYuTongSheetDetailEntityLst"></param>
        /// <param name="tActivitySessionSeatEntityLst"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <param name="DateTimeCheck"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetTicketUse1")]
        string GetTicketUse(BaseUserInfo LocalUserInfo, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleListEntityLst, List<ticketpaywayEntity> paylist, tQuanYuTongSheetEntity tQuanYuTongSheetEntity, List<tQuanYuTongSheetDetailEntity> tQuanYuTongSheetDetailEntityLst, List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, List<cardEntity> cardEntityLst,
            List<tCardResCountEntity> tCardResCountEntityLst, List<TActivitySessionSaleCount> TActivitySessionSaleCountLst, List<取票选座> 取票选座Lst, out string statusCode, out string statusMessage, string DateTimeCheck = "");


		#endregion
    }
}
