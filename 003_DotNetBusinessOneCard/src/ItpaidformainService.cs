/*
 * Declares a WCF service contract for payment records that adds ticket sales, recharges, refunds,
 * ticket checks, validity changes and fare supplements on top of the generic query and update
 * operations inherited from ItpaidformainServiceAuto. Each sale or refund call takes the payment
 * main entity together with the lists of related card, pay-way and count entities, so a single
 * call carries all of the records for one transaction. Overloads of SaveNew2, Ticket_Check and
 * BackTicket each get a distinct OperationContract Name, because WCF needs a unique name for every
 * operation. Nearly every operation reports its outcome through the out parameters statusCode and
 * statusMessage.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using DotNet.Business;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 付款主表出口
    /// </summary>
    [ServiceContractAttribute]
    public interface ItpaidformainService : ItpaidformainServiceAuto
    {
        /// <summary>
        /// 散客售票(开票)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveNew3")]
        string SaveNew3(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                        List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                        List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                        List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                        List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
                        List<tVIPMemberCardEntity> tVIPMemberCardEntityLst, tMobileBillMainEntity tMobileBillMain, List<tActivitySessionSeatEntity> tActivitySessionSeatLst,
                        List<tMobileBillDetailEntity> tMobileBillDetails, List<LockerAutoRightEntity> LockerAutoRightEntityLst,
                        List<tActivitySessionSeatEntity> tActivitySessionSeatEntityLst, List<TActivitySessionSaleCount> TActivitySessionSaleCountLst,
                        List<CardBindEntity> CardBindEntityLst,       out String statusCode, out String statusMessage);

        /// <summary>
        /// 实名认证修改支付方式
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "SaveChangePayWay")]
        string SaveChangePayWay(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, ticketpaywayEntity ticketpaywayEntity, out String statusCode, out String statusMessage);

        /// <summary>
        /// 金店拆卡
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="cardEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveSplit")]
        string SaveSplit(BaseUserInfo userInfo, cardEntity cardEntity, List<cardEntity> cardEntityLst,
                        List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,
                        List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
                        List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardSplitRecordEntity> tCardSplitRecordEntityLst,
                        out String statusCode, out String statusMessage);

        /// <summary>
        /// 预约保存实收与卖票(开票)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveBill")]
        string SaveBill(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                        List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                        List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                        List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                        List<tActivitySessionSeatEntity> tActivitySessionSeatLst, List<tCardResCountEntity> tCardResCountEntityLst,
                        List<tcardsaledEntity> tcardsaledEntityLst, SocialMoneyRecordEntity SocialMoneyRecordEntity,
                        out String statusCode, out String statusMessage);

        /// <summary>
        /// 卖票接口(含活动场次座位)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="tActivitySessionSeatLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveNew21")]
        string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                       List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                       List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                       List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                       List<tActivitySessionSeatEntity> tActivitySessionSeatLst, List<tCardResCountEntity> tCardResCountEntityLst,
                       List<tcardsaledEntity> tcardsaledEntityLst,
                       out String statusCode, out String statusMessage);

        /// <summary>
        /// 非衫杉通界面使用
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveNew22")]
        string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                       List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                       List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                       List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                       List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
                       out String statusCode, out String statusMessage);
        /// <summary>
        /// 杉通界面使用,卖票接口
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntityLst"></param>
        /// <param name="tPayInfoEntity"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="ticketmoneyListEntityLst"></param>
        /// <param name="tCardNoAndPeopleEntityEntityLst"></param>
        /// <param name="CardStockEntityLst"></param>
        /// <param name="tCardResCountEntityLst"></param>
        /// <param name="tcardsaledEntityLst"></param>
        /// <param name="tVIPMemberCardEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveNew23")]
        string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                       List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                       List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                       List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                       List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
                       List<tVIPMemberCardEntity> tVIPMemberCardEntityLst,
                       out String statusCode, out String statusMessage);

        /// <summary>
        /// 杉矶通界面使用,套票接口
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveNew24")]
        string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                       List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                       List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                       List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                       List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
                       List<tVIPMemberCardEntity> tVIPMemberCardEntityLst, tMobileBillMainEntity tMobileBillMain,
                       out String statusCode, out String statusMessage);
        /// <summary>
        /// 杉通界面使用,卖票接口
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntityLst"></param>
        /// <param name="tPayInfoEntity"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="ticketmoneyListEntityLst"></param>
        /// <param name="tCardNoAndPeopleEntityEntityLst"></param>
        /// <param name="CardStockEntityLst"></param>
        /// <param name="tCardResCountEntityLst"></param>
        /// <param name="tcardsaledEntityLst"></param>
        /// <param name="tVIPMemberCardEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "SaveNew25")]
        string SaveNew2(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                       List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, List<cardEntity> cardEntityLst,
                       List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst,
                       List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst, List<CardStockEntity> CardStockEntityLst,
                       List<tCardResCountEntity> tCardResCountEntityLst, List<tcardsaledEntity> tcardsaledEntityLst,
                       List<tVIPMemberCardEntity> tVIPMemberCardEntityLst, tMobileBillMainEntity tMobileBillMain,
                       List<tActivitySessionSeatEntity> tActivitySessionSeatLst, List<tMobileBillDetailEntity> tMobileBillDetails,
                       List<LockerAutoRightEntity> LockerAutoRightEntityLst,
                       out String statusCode, out String statusMessage);

        /// <summary>
        /// 杉通界面使用,充值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntity"></param>
        /// <param name="tPayInfoEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水号</returns>
        [OperationContract(Name = "ChongZhi")]
        string ChongZhi(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                       ticketpaywayEntity ticketpaywayEntity, tPayInfoEntity tPayInfoEntity,
                       List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
                       List<tCardResCountEntity> tCardResCountEntityLst,
                       out String statusCode, out String statusMessage);

        /// <summary>
        /// 充值退款申请
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tAccountPayRecordEntityLst"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="tCZBackRecordEntity"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="Dictionary_Pay"></param>
        /// <param name="ticketmoneyListEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "ChongZhiBack")]
        string ChongZhiBack(BaseUserInfo userInfo, List<tAccountPayRecordEntity> tAccountPayRecordEntityLst, tNeedAuditBillEntity tNeedAuditBillEntity,
            tCZBackRecordEntity tCZBackRecordEntity, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay,
            List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
            out String statusCode, out String statusMessage);

        /// <summary>
        /// 检票(通用办法)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ticketmoneyListEntity"></param>
        /// <param name="tCardFTInPosItemEntity"></param>
        /// <param name="tCardResCountEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水表主键</returns>
        [OperationContract(Name = "Ticket_Check1")]
        String Ticket_Check(BaseUserInfo userInfo, ticketmoneyListEntity ticketmoneyListEntity, tCardFTInPosItemEntity tCardFTInPosItemEntity,
                            tCardResCountEntity tCardResCountEntity, tbticketsaleEntity tbticketsaleEntity, out String statusCode, out String statusMessage);

        /// <summary>
        /// 检票_瀑布流(刷票用)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="ticketmoneyListEntity"></param>
        /// <param name="tCardFTInPosItemEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "Ticket_Check2")]
        String Ticket_Check(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity, ticketmoneyListEntity ticketmoneyListEntity, tCardFTInPosItemEntity tCardFTInPosItemEntity,
                            out String statusCode, out String statusMessage);
        /// <summary>
        /// 检票(刷票用)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="tCardResCountEntityLst"></param>
        /// <param name="tCardResCountHisEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>票流水表主键</returns>
        [OperationContract(Name = "Ticket_Check3")]
        String Ticket_Check(BaseUserInfo userInfo, Dictionary<ticketmoneyListEntity, tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
            List<tCardResCountEntity> tCardResCountEntityLst, List<tCardResCountHisEntity> tCardResCountHisEntityLst, out String statusCode, out String statusMessage);

        /// <summary>
        /// 变更有效期
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tcardsaledEntityLst"></param>
        /// <param name="tAllcardEntityLst"></param>
        /// <param name="TicketAddDaysRecordEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "ChangeChkDate")]
        String ChangeChkDate(BaseUserInfo userInfo, List<cardEntity> cardEntityLst,
                             List<tcardsaledEntity> tcardsaledEntityLst, List<tAllcardEntity> tAllcardEntityLst,
                            List<TicketAddDaysRecordEntity> TicketAddDaysRecordEntityLst, out String statusCode, out String statusMessage);

        /// <summary>
        /// 补票(通用办法)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntityLst"></param>
        /// <param name="tPayInfoEntity"></param>
        /// <param name="m3detailEntity"></param>
        /// <param name="TicketBuPiaoEntity"></param>
        /// <param name="cardEntityOld"></param>
        /// <param name="UpdateLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>退人的新票流水号</returns>
        [OperationContract(Name = "BuPiao")]
        String BuPiao(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                        List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity,
                        m3detailEntity m3detailEntity, TicketBuPiaoEntity TicketBuPiaoEntity, cardEntity cardEntityOld,
                        List<String> UpdateLst, out String statusCode, out String statusMessage);

        /// <summary>
        /// 退票(通用办法)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketpaywayEntity"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tbackticketEntityLst"></param>
        /// <param name="BaseStaffID">退回账户时需要记录操作员</param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>退人的新票流水号</returns>
        [OperationContract(Name = "BackTicket1")]
        String BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                        ticketpaywayEntity ticketpaywayEntity,
                        List<cardEntity> cardEntityLst, List<tbackticketEntity> tbackticketEntityLst,
                        tRoomUseInDetailEntity tRoomUseInDetailEntity, String BaseStaffID,
                        out String statusCode, out String statusMessage);
        /// <summary>
        /// 退票(通用办法)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="Dictionary_Pay"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tbackticketEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="tCardResCountEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>退人的新票流水号</returns>
        [OperationContract(Name = "BackTicket2")]
        String BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                         Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst, List<tbackticketEntity> tbackticketEntityLst,
                        List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst,
                        out String statusCode, out String statusMessage);
        /// <summary>
        /// 金店退票
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="Dictionary_Pay"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tbackticketEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="tCardResCountEntityLst"></param>
        /// <param name="tbticketsaleEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>退人的新票流水号</returns>
        [OperationContract(Name = "BackTicket3")]
        String BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                        Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst,
                        List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
                        List<tCardResCountEntity> tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity,
                        out String statusCode, out String statusMessage);
        /// <summary>
        /// 多班制退票
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="Dictionary_Pay"></param>
        /// <param name="cardEntityLst"></param>
        /// <param name="tbackticketEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="tCardResCountEntityLst"></param>
        /// <param name="tbticketsaleEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns>退人的新票流水号</returns>
        [OperationContract(Name = "BackTicket4")]
        String BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                        Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst,
                        List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
                        List<tCardResCountEntity> tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleList,
                        out String statusCode, out String statusMessage);

        /// <summary>
        /// This is the BackTicket overload with the most parameters. It extends the BackTicket4
        /// parameter list with VIP member cards, room booking, room detail and room pay-bill
        /// entities, a list of update strings, room update messages, and two split-account lists
        /// that keep their own non-ASCII identifiers. WCF clients reach this overload through the
        /// name BackTicket5, not through the C# method name, so renaming that value, or reusing it
        /// on another method, breaks the clients that call it.
        /// </summary>
        [OperationContract(Name = "BackTicket5")]
        String BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
                      Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst,
                      List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
                      List<tCardResCountEntity> tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleList,
                      List<tVIPMemberCardEntity> tVIPList, tRoomUseInBookEntity tRoomUseInBookEntity, List<String> UpdateLst, List<RoomUpdateMsg> RoomUpdateMsgLst,
                      List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst,
                      tRoomUseInPayBillEntity tRoomUseInPayBillEntity, List<tShopCountRecordEntity> 账户分账,
                      List<分账账户变更> 分账账户变更Lst,
                      out String statusCode, out String statusMessage);

        /// <summary>
        /// 充值退款审核通过
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="tCZBackRecordEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "ChongZhiBack_AuditPass")]
        String ChongZhiBack_AuditPass(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity,
            tCZBackRecordEntity tCZBackRecordEntity, out String statusCode, out String statusMessage);
        /// <summary>
        /// 充值退款审核不通过
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="tCZBackRecordEntity"></param>
        /// <param name="tAccountPayRecordEntityLst"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="Dictionary_Pay"></param>
        /// <param name="ticketmoneyListEntityLst"></param>
        /// <param name="tCardFTInPosItemEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>

        [OperationContract(Name = "ChongZhiBack_AuditNotPass")]
        String ChongZhiBack_AuditNotPass(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity,
            tCZBackRecordEntity tCZBackRecordEntity, List<tAccountPayRecordEntity> tAccountPayRecordEntityLst,
            tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay,
            List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst,
            out String statusCode, out String statusMessage);
        /// <summary>
        /// 余额退款申请
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tAccountBackMoneyEntity"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketmoneyListEntity"></param>
        /// <param name="Dictionary_Pay"></param>
        /// <param name="tAccountPayRecordEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "YuErBack")]
        String YuErBack(BaseUserInfo userInfo, tAccountBackMoneyEntity tAccountBackMoneyEntity, tNeedAuditBillEntity tNeedAuditBillEntity,
            tpaidformainEntity tpaidformainEntity, ticketmoneyListEntity ticketmoneyListEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay,
            List<tAccountPayRecordEntity> tAccountPayRecordEntityLst, out String statusCode, out String statusMessage);
        /// <summary>
        /// 余额退款审核通过
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="tAccountBackMoneyEntity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "AccountBack_AuditPass")]
        String AccountBack_AuditPass(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity,
            tAccountBackMoneyEntity tAccountBackMoneyEntity, out String statusCode, out String statusMessage);

        /// <summary>
        /// 余额退款审核不通过
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tAccountBackMoneyEntity"></param>
        /// <param name="tNeedAuditBillEntity"></param>
        /// <param name="tpaidformainEntity"></param>
        /// <param name="ticketmoneyListEntity"></param>
        /// <param name="ticketpaywayEntityLst"></param>
        /// <param name="tAccountPayRecordEntityLst"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>

        [OperationContract(Name = "YuErBackCancel")]
        String YuErBackCancel(BaseUserInfo userInfo, tAccountBackMoneyEntity tAccountBackMoneyEntity, tNeedAuditBillEntity tNeedAuditBillEntity,
            tpaidformainEntity tpaidformainEntity, ticketmoneyListEntity ticketmoneyListEntity, List<ticketpaywayEntity> ticketpaywayEntityLst,
            List<tAccountPayRecordEntity> tAccountPayRecordEntityLst,
             out String statusCode, out String statusMessage);
    }
}
