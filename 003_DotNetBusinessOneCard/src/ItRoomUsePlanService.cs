/*
 * Declares the WCF service contract for room-use plans. It inherits every operation of
 * ItRoomUsePlanServiceAuto and adds operations named for renting, room return, extended stays,
 * account switching, booking and online payment. Each added operation takes a BaseUserInfo first
 * and answers with a string return value plus out statusCode and statusMessage, which WCF sends
 * back in the reply message.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// Because the base interface is also a service contract, WCF exposes its generated operations
    /// (GetDataTable1, Add1 and so on) as part of this contract. Every Name given here must
    /// therefore differ from those inherited names as well as from each other.
    /// </summary>
    [ServiceContract]
    public interface ItRoomUsePlanService : ItRoomUsePlanServiceAuto
    {
        /// <summary>
        /// Takes one rent record and one ticket-money entity. RentBackInTicket takes lists of both,
        /// and RentInTicket takes a list of records with a single ticket-money entity.
        /// </summary>
        [OperationContract(Name = "RentCancel")]
        string RentCancel(BaseUserInfo userInfo, RentRecordListEntity RentRecordListEntity, List<string> UpdateLst, ticketmoneyListEntity ticketmoneyListEntity, out string statusCode, out string statusMessage);
        [OperationContract(Name = "RentBackInTicket")]
        string RentBackInTicket(BaseUserInfo userInfo, List<RentRecordListEntity> RentRecordListEntityLst, List<string> UpdateLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage);
        [OperationContract(Name = "RentInTicket")]
        string RentInTicket(BaseUserInfo userInfo, List<RentRecordListEntity> RentRecordListEntityLst, List<string> UpdateLst, ticketmoneyListEntity ticketmoneyListEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// The five RentBack overloads share one C# name, so each gets its own Name, RentBack1 to
        /// RentBack5. WCF refuses to load a contract in which two operations have the same name, so
        /// any new overload needs an unused Name.
        /// </summary>
        [OperationContract(Name = "RentBack1")]
        string RentBack(BaseUserInfo userInfo, cardEntity cardEntity, List<RentRecordListEntity> RentRecordListEntityLstUpdate, decimal 押金, out string statusCode, out string statusMessage);
        [OperationContract(Name = "RentBack2")]
        string RentBack(BaseUserInfo userInfo, Rent_YaJin Rent_YaJin, out string statusCode, out string statusMessage);
        [OperationContract(Name = "RentBack3")]
        string RentBack(BaseUserInfo userInfo, Rent_Back Rent_Back, out string statusCode, out string statusMessage);
        /// <summary>
        /// Takes the Rent_Back object of RentBack3 together with the record, detail and update
        /// lists of RentBack5.
        /// </summary>
        [OperationContract(Name = "RentBack4")]
        string RentBack(BaseUserInfo userInfo, Rent_Back Rent_Back, RentRecordEntity RentRecordEntity, List<RentRecordDetailEntity> RentRecordDetailEntityLst, List<RentRecordListEntity> RentRecordListEntityLstUpdate,out string statusCode, out string statusMessage);
        [OperationContract(Name = "RentBack5")]
        string RentBack(BaseUserInfo userInfo, RentRecordEntity RentRecordEntity, List<RentRecordDetailEntity> RentRecordDetailEntityLst, List<RentRecordListEntity> RentRecordListEntityLstUpdate, out string statusCode, out string statusMessage);

        /// <summary>
        /// BackRoom1 and BackRoom2 follow the same overload-naming rule; BackRoom2 takes a
        /// tRoomUseInMainEntity in place of the booking, detail and RoomUpdateMsg arguments.
        /// </summary>
        [OperationContract(Name = "BackRoom1")]
        string BackRoom(BaseUserInfo userInfo, List<tRoomUsePlanEntity> tRoomUsePlanEntityLst, List<string> 批量更新, List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, tRoomUseInBookEntity tRoomUseInBookEntity,  out string statusCode, out string statusMessage);

        /// <summary>
        /// 续住
        /// </summary>
        [OperationContract(Name = "XuZuRoom")]
        string XuZuRoom(BaseUserInfo userInfo, HotelLogin HotelLogin,  out string statusCode, out string statusMessage);


        [OperationContract(Name = "BackRoom2")]
        string BackRoom(BaseUserInfo userInfo, List<tRoomUsePlanEntity> tRoomUsePlanEntityLst, tRoomUseInMainEntity tRoomUseInMainEntity, List<string> 批量更新, out string statusCode, out string statusMessage);

        /// <summary>
        /// Takes every argument of BackRoom1, in a different order, plus a list of
        /// Hotel_BackMoneyPayway and a tRoomUseInPayBillEntity.
        /// </summary>
        [OperationContract(Name = "BackRoomBackMoney")]
        string BackRoomBackMoney(BaseUserInfo userInfo, List<Hotel_BackMoneyPayway> Hotel_BackMoneyPaywayLst, List<tRoomUsePlanEntity> tRoomUsePlanEntityLst,tRoomUseInBookEntity tRoomUseInBookEntity, List<string> 批量更新, List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, tRoomUseInPayBillEntity tRoomUseInPayBillEntity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 调账
        /// </summary>
        [OperationContract(Name = "SwitchMoney")]
        string SwitchMoney(BaseUserInfo userInfo, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, List<tRoomUseInPayBillEntity> 缴费记录,string UpdateSql, out string statusCode, out string statusMessage);

        [OperationContract(Name = "OrderRoom")]
        string OrderRoom(BaseUserInfo userInfo, tRoomUseInOrderEntity tRoomUseInOrderEntity, List<tRoomUseInOrderDetailEntity> tRoomUseInOrderDetailEntityLst, List<string> UpdateLst , out string statusCode, out string statusMessage);
        [OperationContract(Name = "BookRoomBack")]
        string BookRoomBack(BaseUserInfo userInfo, Hotel_OrderBack Hotel_OrderBack, out string statusCode, out string statusMessage);
        /// <summary>
        /// The data contract serializer sends this dictionary as a series of key/value entries. The
        /// service therefore receives newly built ticketpaywayEntity keys, and any lookup by key
        /// depends on how that type defines equality.
        /// </summary>
        [OperationContract(Name = "BackBookRoomBackMoney")]
        string BackBookRoomBackMoney(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, tbackticketEntity tbackticketEntity, HotelBackBook HotelBackBook, tRoomUseInBookPayEntity tRoomUseInBookPayEntity, out string statusCode, out string statusMessage);
        [OperationContract(Name = "CancelBook")]
        string CancelBook(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, List<string> UpdateLst, List<RoomUpdateMsg> RoomUpdateMsgLst, out string statusCode, out string statusMessage);
        [OperationContract(Name = "OnLinePayHandle")]
        string OnLinePayHandle(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, tRoomUseInPayBillEntity tRoomUseInPayBillEntity, List<tRoomUseInBookDetailEntity> tRoomUseInBookDetailEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage);
    }
}
