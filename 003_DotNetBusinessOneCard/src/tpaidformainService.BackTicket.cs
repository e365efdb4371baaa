/*
 * Reverses a ticket sale. It records a refund order and restores everything the original sale
 * consumed, all inside one business-database transaction. A first pass over the returned cards
 * collects distinct ticket kinds and quoted lists of stock codes, seat ids and card numbers, plus
 * card-stock rows found by logical card number. Session locks and seats are then loaded, along
 * with any debt record tied to the pre-order. After BeginTransaction, the refund header is
 * inserted, and its generated id (newOrderno) is stamped onto every child row the later regions
 * write: payment ways, split-account records, cards, VIP balance ledgers, sales lines, back
 * tickets, traffic records, card recycling and room bills. The method commits only if every region
 * completes. Otherwise it rolls back and either returns with status text or rethrows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using DotNet.Business;
using System.ServiceModel;
using Newtonsoft.Json;
using System.Linq;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tpaidformainService
	/// </summary>
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
	{
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>string</returns>
        private static string EscapeSqlLiteral(object value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal; for
            // example O'Neil becomes O''Neil. Convert.ToString turns a null argument into an empty
            // string, so a null value yields '' in the built SQL.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 退票BackTicket(退票-BackTicket)
        /// <summary>
        /// 退票
        /// </summary>
        /// <param name="tpaidformainEntity">tpaidformainEntity</param>
        /// <param name="Dictionary_Pay">Dictionary<ticketpaywayEntity, tPayInfoEntity></param>
        /// <param name="cardEntityLst">cardEntityLst</param>
        /// <param name="tbackticketEntityLst">tbackticketEntityLst</param>
        /// <param name="tCardFTInPosItemEntityLst">tCardFTInPosItemEntityLst</param>
        /// <param name="tCardResCountEntityLst">tCardResCountEntityLst</param>
        /// <param name="tbticketsaleEntity">tbticketsaleEntity</param>
        /// <param name="tbticketsaleList">tbticketsaleList</param>
        /// <param name="tVIPList">tVIPList</param>
        /// <param name="UpdateLst">UpdateLst</param>
        /// <param name="RoomUpdateMsgLst">RoomUpdateMsgLst</param>
        /// <param name="tRoomUseInBookLstEntityLst">tRoomUseInBookLstEntityLst</param>
        /// <param name="tRoomUseInDetailEntityLst">tRoomUseInDetailEntityLst</param>
        /// <param name="tRoomUseInPayBillEntity">tRoomUseInPayBillEntity</param>
        /// <param name="账户分账">账户分账</param>
        /// <param name="分账账户变更Lst">分账账户变更Lst</param>
        /// <param name="statusCode">statusCode</param>
        /// <param name="statusMessage">statusMessage</param>
        /// <returns>string</returns>
        public string BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst,
            List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst,
            tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleList, List<tVIPMemberCardEntity> tVIPList, tRoomUseInBookEntity tRoomUseInBookEntity, List<string> UpdateLst,
            List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst,
             tRoomUseInPayBillEntity tRoomUseInPayBillEntity,
            List<tShopCountRecordEntity> 账户分账, List<分账账户变更> 分账账户变更Lst, 
			out string statusCode, out string statusMessage)
        {
            // Holds the id string returned when the refund header is inserted, and is the method's
            // return value on every path. Early-failure returns also carry this id even though the
            // insert was rolled back, so callers must read statusCode to know whether the refund
            // committed.
            string rValue = string.Empty;
            // Both out values start empty. statusCode becomes OK only after commit. The room-stock
            // failure path sets only statusMessage, so statusCode stays empty in that case.
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // The user-center connection is opened for the whole call and closed in the outer
            // finally. All reads and writes below go through dbBusiness.
            using (IDbHelper dbCenter = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbBusiness = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection opens first. Every read up to
                            // BeginTransaction runs before the transaction starts.
                            dbBusiness.Open(BusinessDbConnection);
                            #region  取得ticketkind值
                            // These strings are built as comma-separated quoted lists for SQL
                            // IN(...) clauses. For example, stock codes A and B'1 become
                            // 'A','B''1'.
                            string strSeatIDs = string.Empty;
                            string strcardnos = string.Empty;
                            string strStockCodes = string.Empty;
                            // Collects card numbers whose card_BiaoXian rows are marked as
                            // returned near the end of the method.
                            string strFZCards = string.Empty;  //分账账户卡

                            // Card-stock rows matched by logical card number. The recycling region
                            // copies them into recycle stock and resets them.
                            List<CardStockEntity> myDaysaleListTemp = new List<CardStockEntity>();
                            // The ticket kinds gathered here form a cache. The back-ticket region
                            // reads it to choose how stock is restored, so every Kind_no in
                            // tbackticketEntityLst must also appear on some card in cardEntityLst.
                            ticketkindManager ticketkindMana = new ticketkindManager(dbBusiness, userInfo);//卡类资料管理器
                            List<ticketkindEntity> tempticketkindlist = new List<ticketkindEntity>();
                            List<tActivitySessionLockEntity> tempActivitySessionLockEntitylist = new List<tActivitySessionLockEntity>();
                            List<tActivitySessionSeatEntity> tempActivitySessionSeatEntityList = new List<tActivitySessionSeatEntity>();

                            ticketkindEntity myticketkindEntityTemp;
                            // A single pass over all returned cards fills every cache and quoted
                            // list that the transactional part reads later.
                            for (int i = 0; i < cardEntityLst.Count; i++)
                            {
                                // Each distinct Kind_no is loaded only once. A kind is cached only
                                // when GetEntity returns an entity whose Id is set, so an unknown
                                // kind is never cached.
                                if (null == tempticketkindlist.FirstOrDefault(t => t.Id == cardEntityLst[i].Kind_no))
                                {
                                    myticketkindEntityTemp = ticketkindMana.GetEntity(cardEntityLst[i].Kind_no.ToString());
                                    if (myticketkindEntityTemp != null && myticketkindEntityTemp.Id != null)
                                    {
                                        tempticketkindlist.Add(myticketkindEntityTemp);
                                    }
                                }

                                // Only cards that carry a stock code join the lock query; cards
                                // without one add nothing.
                                if (!string.IsNullOrEmpty(cardEntityLst[i].StockCode))
                                {
                                    if (string.IsNullOrEmpty(strStockCodes))
                                    {
                                        strStockCodes = "'" + EscapeSqlLiteral(cardEntityLst[i].StockCode) + "'";
                                    }
                                    else
                                    {
                                        strStockCodes += ",'" + EscapeSqlLiteral(cardEntityLst[i].StockCode) + "'";
                                    }
                                }

                                // Only cards bound to a seat join the seat query. Later, the same
                                // cards are matched back to these seat rows by Seatid.
                                if (!string.IsNullOrEmpty(cardEntityLst[i].Seatid))
                                {
                                    if (string.IsNullOrEmpty(strSeatIDs))
                                    {
                                        strSeatIDs = "'" + EscapeSqlLiteral(cardEntityLst[i].Seatid) + "'";
                                    }
                                    else
                                    {
                                        strSeatIDs += ",'" + EscapeSqlLiteral(cardEntityLst[i].Seatid) + "'";
                                    }
                                }

                                // Every card number is appended with no emptiness check. A null
                                // Cardno therefore adds '' to the list used to clear real-name
                                // bindings.
                                if (string.IsNullOrEmpty(strcardnos))
                                {
                                    strcardnos = "'" + EscapeSqlLiteral(cardEntityLst[i].Cardno) + "'";
                                }
                                else
                                {
                                    strcardnos += ",'" + EscapeSqlLiteral(cardEntityLst[i].Cardno) + "'";
                                }

                                // A card joins strFZCards if its VIPMode equals VIPMode.分账消费卡 or
                                // its BBaoXian is 1. A card meeting both tests is appended twice,
                                // which has no effect inside an IN list.
                                if (cardEntityLst[i].VIPMode == (decimal)VIPMode.分账消费卡)
                                {
                                    if (string.IsNullOrEmpty(strFZCards))
                                    {
                                        strFZCards = "'" + EscapeSqlLiteral(cardEntityLst[i].Cardno) + "'";
                                    }
                                    else
                                    {
                                        strFZCards += ",'" + EscapeSqlLiteral(cardEntityLst[i].Cardno) + "'";
                                    }
                                }
                                if (cardEntityLst[i].BBaoXian == 1)
                                {
                                    if (string.IsNullOrEmpty(strFZCards))
                                    {
                                        strFZCards = "'" + EscapeSqlLiteral(cardEntityLst[i].Cardno) + "'";
                                    }
                                    else
                                    {
                                        strFZCards += ",'" + EscapeSqlLiteral(cardEntityLst[i].Cardno) + "'";
                                    }
                                }

                                // The card-stock lookup goes through
                                // DBServiceHelper.CardStockService instead of dbBusiness. Only
                                // entities with a non-null Id are kept for recycling.
                                if (!string.IsNullOrEmpty(cardEntityLst[i].Logiccardno))
                                {
                                    CardStockEntity CardStockEntityTemp = DBServiceHelper.CardStockService.GetEntityByCardno(userInfo, cardEntityLst[i].Logiccardno);
                                    if (CardStockEntityTemp != null && CardStockEntityTemp.Id != null)
                                    {
                                        myDaysaleListTemp.Add(CardStockEntityTemp);
                                    }
                                }
                            }


                            // strTemp is reused as the text of almost every SQL statement built
                            // from here on.
                            string strTemp = "";
                            if (!string.IsNullOrEmpty(strStockCodes))
                            {
                                // Loads enabled session-lock rows whose orderID is one of the
                                // cards' stock codes. The no-seat branch later searches this list
                                // by lock Id, comparing it with each card's ActivitySessionID.
                                strTemp = "select * from tActivitySessionLock where orderID in(" + strStockCodes + ") and Enabled =1 ";
                                DataTable dtTemp = dbBusiness.Fill(strTemp);
                                foreach (DataRow dr in dtTemp.Rows)
                                {
                                    tActivitySessionLockEntity tActivitySessionLockEntityTemp = new tActivitySessionLockEntity(dr);
                                    tempActivitySessionLockEntitylist.Add(tActivitySessionLockEntityTemp);
                                }
                            }
                            if (!string.IsNullOrEmpty(strSeatIDs))
                            {
                                // Loads enabled seat rows by id. Each seat-bound card is later
                                // matched to its row by Seatid.
                                strTemp = "select * from tActivitySessionSeat where id in(" + strSeatIDs + ") and Enabled =1 ";
                                DataTable dtTemp = dbBusiness.Fill(strTemp);
                                foreach (DataRow dr in dtTemp.Rows)
                                {
                                    tActivitySessionSeatEntity tActivitySessionSeatEntityTemp = new tActivitySessionSeatEntity(dr);
                                    tempActivitySessionSeatEntityList.Add(tActivitySessionSeatEntityTemp);
                                }
                            }


                            #endregion
                            // These three values are set only when the pre-order has a debt
                            // record. The payment-way loop then returns a matching refund amount
                            // to the debt.
                            ticketpaywayEntity tempticketpaywayEntity = null;//债务渠道实体
                            string tempPeoplenm = "";//债务人姓名
                            string tempdebtid = "";//欠款记录id

                            //欠款结算，退款需对应清除欠款
                            if (tpaidformainEntity.PreOrderNo != null && tpaidformainEntity.PreOrderNo!=0)
                            {
                                string myselectstr = "select Ticketpaywayid,Peoplenm,id from  tDebtRecord where Orderno= " + tpaidformainEntity.PreOrderNo;
                                DataTable myDt = dbBusiness.Fill(myselectstr);
                                if (myDt.Rows.Count > 0)
                                {
                                    // Loads the pay-way entity stored on the debt record. Its
                                    // TPayWayid is what refund pay ways are compared against
                                    // below.
                                    tempticketpaywayEntity = DBServiceHelper.ticketpaywayService.GetEntity(userInfo, myDt.Rows[0]["Ticketpaywayid"].ToString());
                                    tempPeoplenm = myDt.Rows[0]["Peoplenm"].ToString();
                                    tempdebtid = myDt.Rows[0]["id"].ToString();
                                }
                            }



                            // Every write from here until CommitTransaction belongs to one
                            // transaction. Any failure path rolls back the header insert together
                            // with all child writes.
                            dbBusiness.BeginTransaction();

                            #region 票务消费单
                            tpaidformainManager tpaidformainMana = new tpaidformainManager(dbBusiness, userInfo);
                            // AddEntity returns the new header id as a string. It is converted
                            // once to newOrderno and written back onto the entity so the entity
                            // matches the stored row.
                            rValue = tpaidformainMana.AddEntity(tpaidformainEntity);
                            int newOrderno = ConvertUtil.ToInt32(rValue);
                            tpaidformainEntity.Id = newOrderno;
                            #endregion

                            #region 退款方式管理
                            // Dictionary_Pay may be null, meaning no refund pay rows. Each key is
                            // a pay-way row, and each value is optional pay info tied to that row.
                            if (Dictionary_Pay != null)
                            {
                                tPayInfoManager tpayinfoMana = new tPayInfoManager(dbBusiness, userInfo);//退款信息管理
                                ticketpaywayManager ticketpaywayMana = new ticketpaywayManager(dbBusiness, userInfo);//退款方式管理
                                foreach (KeyValuePair<ticketpaywayEntity, tPayInfoEntity> kv in Dictionary_Pay)
                                {
                                    ticketpaywayEntity ticketpaywayList = kv.Key;
                                    ticketpaywayList.Orderno = newOrderno;//设置退款方式编号=统一编码

                                    // The generated pay-way id is written back to the key and then
                                    // used as Payid on the pay info, which links the two inserted
                                    // rows.
                                    string tempRValue = ticketpaywayMana.Add(ticketpaywayList);
                                    ticketpaywayList.Id = Convert.ToInt32(tempRValue);

                                    #region 退款信息
                                    tPayInfoEntity tpayinfoList = kv.Value;
                                    if (tpayinfoList != null)
                                    {
                                        tpayinfoList.Orderno = newOrderno;
                                        tpayinfoList.Payid = ConvertUtil.ToInt32(tempRValue);//将子话单号设置为退款渠道
                                        tempRValue = tpayinfoMana.Add(tpayinfoList);
                                        tpayinfoList.Id = Convert.ToInt32(tempRValue);
                                    }
                                    #endregion
                                    //逻辑卡欠款需加回
                                    if (tempticketpaywayEntity != null && tempticketpaywayEntity.TPayWayid == ticketpaywayList.TPayWayid)
                                    {
                                        // The debtor row is matched by id, using the Peoplenm
                                        // value read from the debt record.
                                        dbBusiness.ExecuteNonQuery("update tDebtPerson set AllMoney = AllMoney+" + ticketpaywayList.Rec_money + ", AllMoney2 = AllMoney2+" + ticketpaywayList.Rec_money + "   where id ='" + EscapeSqlLiteral(tempPeoplenm) + "'");
                                        dbBusiness.ExecuteNonQuery("update tDebtRecord set recmoney = recmoney+" + ticketpaywayList.Rec_money + " where id =" + tempdebtid);
                                        dbBusiness.ExecuteNonQuery("update tDebtRecord set payway1 = 1  where recmoney<=0 and id =" + tempdebtid);
                                    }

                                }
                            }
                            #endregion

                            #region 退票-核算账户分账
                            // Both split-account lists are iterated without null checks, so
                            // callers must pass lists. Empty lists are fine.
                            tShopCountRecordManager 账户分账Mana = new tShopCountRecordManager(dbBusiness, userInfo);
                            foreach (var item in 账户分账)
                            {
                                item.Orderno = newOrderno;
                                // Each split-account record is stamped with the refund order id
                                // before it is inserted.
                                账户分账Mana.Add(item);
                            }
                            foreach (var item in 分账账户变更Lst)
                            {
                                // Math.Abs makes the sign of 变更金额 irrelevant. An amount of 20 or
                                // -20 both subtract 20 from the account's AllMoney.
                                dbBusiness.ExecuteNonQuery("update tShopCount set AllMoney =AllMoney-" + Math.Abs(item.变更金额) + " where Id='" + EscapeSqlLiteral(item.账户ID) + "'");
                            }
                            #endregion 核算账户分账

                            #region 回收卡片
                            // Each returned card is updated with BackTicketOrderno set to the
                            // refund order id. This happens before its VIP balance and seat or
                            // session stock are handled.
                            cardManager cardMana = new cardManager(dbBusiness, userInfo);
                            for (int i = 0; i < cardEntityLst.Count; i++)
                            {
                                cardEntityLst[i].BackTicketOrderno = newOrderno;//将卡上的最后的操作换成退款订单号
                                cardMana.Update(cardEntityLst[i]);
                                #region 回收解绑VIP卡
                                // Only cards with VIPMode.VIP充值卡 are processed here, and only when
                                // tVIPList is supplied. The matching member card is found by
                                // Cardno. The branch depends on whether the member card's Orderno
                                // differs from the card's Orderno.
                                if (cardEntityLst[i].VIPMode == (decimal)VIPMode.VIP充值卡 && tVIPList != null)
                                {
                                    tVIPMemberCardEntity tVIPMemberCardEntitytemp = tVIPList.FirstOrDefault(t => t.Cardno == cardEntityLst[i].Cardno);
                                    if (tVIPMemberCardEntitytemp.Orderno != cardEntityLst[i].Orderno)
                                    {
                                        // In this branch, only the amounts recorded on the card
                                        // are taken off. For example, Lastmoney 100 and Lastmoney2
                                        // 20 give temp 120, which is subtracted from Balancemoney,
                                        // while Paymoney and Givemoney each lose their own part.
                                        decimal temp = (decimal)cardEntityLst[i].Lastmoney + (decimal)cardEntityLst[i].Lastmoney2;
                                        string myTempSql = "update tVIPMemberCard set Balancemoney=Balancemoney-" + temp + ",Givemoney=Givemoney-" + cardEntityLst[i].Lastmoney2 + ",Paymoney=Paymoney-" + cardEntityLst[i].Lastmoney + ",";
                                        myTempSql += "AllGivemoney=AllGivemoney-" + cardEntityLst[i].Lastmoney2 + ",AllPaymoney=AllPaymoney-" + cardEntityLst[i].Lastmoney;
                                        myTempSql += ",Uploaded=2,LastOrderno=" + newOrderno;
                                        // The WHERE clause requires the Vn version read earlier,
                                        // and Vn is incremented in the same update. The update
                                        // also requires Givemoney and Paymoney to cover the
                                        // amounts, so a concurrent change or a short balance
                                        // matches zero rows.
                                        myTempSql += ",Vn=Vn+1 where id =" + tVIPMemberCardEntitytemp.Id;
                                        myTempSql += "and Vn=" + tVIPMemberCardEntitytemp.Vn + " and Givemoney>=" + cardEntityLst[i].Lastmoney2 + " and Paymoney>=" + cardEntityLst[i].Lastmoney;
                                        int tempInt = dbBusiness.ExecuteNonQuery(myTempSql);
                                        // Zero rows updated is treated as failure: the error
                                        // status is set, everything is rolled back, and the method
                                        // returns at once. The finally block then finds no open
                                        // transaction.
                                        if (tempInt == 0)
                                        {
                                            statusCode = StatusCode.Error.ToString();
                                            statusMessage = "消费卡余额更新失败,请重新操作";
                                            if (dbBusiness.InTransaction)
                                            {
                                                dbBusiness.RollbackTransaction();
                                            }
                                            return rValue;
                                        }
                                        // Writes a ledger record of the deduction from the
                                        // member-card snapshot in tVIPList. For example, a balance
                                        // of 200 with temp 120 gives BeforeMoney 200, Rec_money
                                        // -120 and LastMoney 80.
                                        ticketmoneyListEntity ticketmoneyListTemp = new ticketmoneyListEntity();
                                        ticketmoneyListTemp.Cardno = tVIPMemberCardEntitytemp.Cardno;
                                        ticketmoneyListTemp.Orderno = tVIPMemberCardEntitytemp.Orderno;
                                        ticketmoneyListTemp.Code = cardEntityLst[i].Cardno;
                                        ticketmoneyListTemp.Logiccardno = "";
                                        ticketmoneyListTemp.Passdt = tpaidformainEntity.CreateOn;
                                        ticketmoneyListTemp.CheckIP = "";
                                        ticketmoneyListTemp.Ecuno = 220;
                                        ticketmoneyListTemp.PosItem = 0;
                                        ticketmoneyListTemp.TerminalSerialno = 0;
                                        ticketmoneyListTemp.TerminalNum = tpaidformainEntity.TerminalNum;
                                        ticketmoneyListTemp.Rectype = (int)ticketmoneyList.ticketmoneyListRecType.IC卡充退金额;
                                        ticketmoneyListTemp.Allowtimes = 0;
                                        ticketmoneyListTemp.MerchantInfoID = userInfo.MerchantID;
                                        ticketmoneyListTemp.CardSerialno = 1;
                                        ticketmoneyListTemp.Kind_no = tVIPMemberCardEntitytemp.Kind_no;
                                        ticketmoneyListTemp.PosItemType = 1;
                                        ticketmoneyListTemp.BeforeMoney = tVIPMemberCardEntitytemp.Balancemoney;
                                        ticketmoneyListTemp.Rec_money = temp * -1;
                                        ticketmoneyListTemp.LastMoney = tVIPMemberCardEntitytemp.Balancemoney + ticketmoneyListTemp.Rec_money;
                                        ticketmoneyListTemp.People_id = 0;
                                        ticketmoneyListTemp.IsWrite = 0;
                                        ticketmoneyListTemp.DeletionStateCode = 0;
                                        ticketmoneyListTemp.Enabled = 0;
                                        ticketmoneyListTemp.CreateBy = userInfo.UserName;
                                        ticketmoneyListTemp.CreateOn = tpaidformainEntity.CreateOn;
                                        ticketmoneyListTemp.CreateUserId = userInfo.Id;
                                        ticketmoneyListTemp.OperateOrder = 1;//操作序号
                                        ticketmoneyListTemp.Willmoney = ticketmoneyListTemp.Rec_money;//应充退金额
                                        ticketmoneyListTemp.Rebate = 1.0M;//折扣率
                                        ticketmoneyListTemp.Posttimes = 0;//POST序号
                                        ticketmoneyListTemp.Status = 0;//状态
                                        ticketmoneyListTemp.BackMoney = 0;//硬件退款金额
                                        ticketmoneyListTemp.InOut = -1;//转账方向
                                        ticketmoneyListTemp.ISend = 0;
                                        ticketmoneyListTemp.UpLoaded = 0;
                                        ticketmoneyListTemp.BackTimes = 0;
                                        ticketmoneyListTemp.Idnamelist = tVIPMemberCardEntitytemp.Idname;
                                        ticketmoneyListTemp.Idnolist = tVIPMemberCardEntitytemp.Idno;
                                        ticketmoneyListTemp.Paymoney = cardEntityLst[i].Lastmoney * -1;
                                        ticketmoneyListTemp.Givemoney = cardEntityLst[i].Lastmoney2 * -1;
                                        ticketmoneyListTemp.RefundGivemoney = 0; //退赠送款
                                        ticketmoneyListTemp.RefundPaymoney = 0; //退支付款
                                        // The running totals below are derived from the snapshot
                                        // values minus the card amounts. They are not re-read
                                        // after the update above.
                                        ticketmoneyListTemp.AllPaymoney = tVIPMemberCardEntitytemp.AllPaymoney - cardEntityLst[i].Lastmoney;
                                        ticketmoneyListTemp.AllGivemoney = tVIPMemberCardEntitytemp.AllGivemoney - cardEntityLst[i].Lastmoney2;
                                        ticketmoneyListTemp.LastPayMoney = tVIPMemberCardEntitytemp.Paymoney - cardEntityLst[i].Lastmoney;
                                        ticketmoneyListTemp.LastGiveMoney = tVIPMemberCardEntitytemp.Givemoney - cardEntityLst[i].Lastmoney2;
                                        ticketmoneyListTemp.Description = "充值退款,退:" + tpaidformainEntity.PayDetail;
                                        ticketmoneyListTemp.PayType = 0;//支付方式
                                        ticketmoneyListTemp.OperateID = newOrderno;//操作编号
                                        ticketmoneyListManager ticketmoneyMana = new ticketmoneyListManager(dbBusiness, userInfo);
                                        // The same ledger entity is inserted twice: first into the
                                        // manager's default table, then into the table named by
                                        // ticketmoneyListCurEntity.TableName after
                                        // CurrentTableName is switched. Swapping the order would
                                        // put the first row in the wrong table.
                                        ticketmoneyMana.Add(ticketmoneyListTemp);
                                        ticketmoneyMana.CurrentTableName = ticketmoneyListCurEntity.TableName;//切换到剩余金额表
                                        ticketmoneyMana.Add(ticketmoneyListTemp);
                                        // A balance push is queued only when the member card has a
                                        // Menberid.
                                        if (!string.IsNullOrEmpty(tVIPMemberCardEntitytemp.Menberid))
                                        {
                                            //余额更新
                                            SVCardInfoOffRep myCardInfoOffRepTempM;
                                            tcinfopushEntity tcinfopushEntityTemp = new tcinfopushEntity();
                                            tcinfopushEntityTemp.State = 0;
                                            // Each queued push gets a fresh Tid and is stored with
                                            // State 0 under the new refund order id as Pid.
                                            tcinfopushEntityTemp.Tid = StringUtil.GetNewObjId();
                                            tcinfopushEntityTemp.Jingquid = userInfo.jingquCode;
                                            tcinfopushEntityTemp.Ttype = "svupdateoff";
                                            tcinfopushEntityTemp.Pid = newOrderno.ToString();
                                            tcinfopushEntityTemp.Pdate = DateTime.Now;
                                            tcinfopushEntityTemp.Vn = 0;
                                            tcinfopushEntityTemp.Enabled = 0;
                                            tcinfopushEntityTemp.DeletionStateCode = 0;
                                            myCardInfoOffRepTempM = new SVCardInfoOffRep();
                                            myCardInfoOffRepTempM.head = new Header();
                                            myCardInfoOffRepTempM.head.partnerid = userInfo.jingquCode;
                                            myCardInfoOffRepTempM.head.TargetName = "svupdateoff";
                                            myCardInfoOffRepTempM.head.noncestr = DSCommon.GenerateOutTradeNo();
                                            // The header signature is the MD5 of partnerid,
                                            // noncestr and the user's jingquKey, joined with '#'.
                                            // Changing the join order or the separator changes the
                                            // sign.
                                            myCardInfoOffRepTempM.head.sign = DSCommon.MD5(myCardInfoOffRepTempM.head.partnerid + "#" + myCardInfoOffRepTempM.head.noncestr + "#" + userInfo.jingquKey);
                                            myCardInfoOffRepTempM.cardno = new List<string>();
                                            myCardInfoOffRepTempM.cardno.Add(tVIPMemberCardEntitytemp.Cardno);
                                            // The request is serialized to JSON and stored as a
                                            // row through dbBusiness, so a rollback also discards
                                            // the queued push.
                                            tcinfopushEntityTemp.Reqdata = StringUtil.JsonSerialize(myCardInfoOffRepTempM);
                                            tcinfopushManager tcinfopushMana = new tcinfopushManager(dbBusiness, userInfo);
                                            tcinfopushMana.Add(tcinfopushEntityTemp);
                                        }
                                    }
                                    else
                                    {
                                        // When the orders match, the whole member card is settled.
                                        // All three balances are zeroed, state is set to 4, and Vn
                                        // is checked and bumped, with no balance condition this
                                        // time.
                                        string myTempSql = "update tVIPMemberCard set Balancemoney=0,Givemoney=0,Paymoney=0,state =4 ,Uploaded=2,LastOrderno=" + newOrderno;
                                        myTempSql += ",Vn=Vn+1 where id =" + tVIPMemberCardEntitytemp.Id;
                                        myTempSql += "and Vn=" + tVIPMemberCardEntitytemp.Vn + "";
                                        int tempInt = dbBusiness.ExecuteNonQuery(myTempSql);
                                        // As in the other branch, a zero-row update means the Vn
                                        // changed; the refund is rolled back and the method
                                        // returns with an error status.
                                        if (tempInt == 0)
                                        {
                                            statusCode = StatusCode.Error.ToString();
                                            statusMessage = "消费卡余额更新失败,请重新操作";
                                            if (dbBusiness.InTransaction)
                                            {
                                                dbBusiness.RollbackTransaction();
                                            }
                                            return rValue;
                                        }

                                        // The settlement ledger record removes the full snapshot
                                        // balance. For example, a balance of 80 gives Rec_money
                                        // -80 and LastMoney 0, and its Rectype is 结算退卡 instead of
                                        // IC卡充退金额.
                                        ticketmoneyListEntity ticketmoneyListTemp = new ticketmoneyListEntity();
                                        ticketmoneyListTemp.Cardno = tVIPMemberCardEntitytemp.Cardno;
                                        ticketmoneyListTemp.Orderno = tVIPMemberCardEntitytemp.Orderno;
                                        ticketmoneyListTemp.Code = cardEntityLst[i].Cardno;
                                        ticketmoneyListTemp.Logiccardno = "";
                                        ticketmoneyListTemp.Passdt = tpaidformainEntity.CreateOn;
                                        ticketmoneyListTemp.CheckIP = "";
                                        ticketmoneyListTemp.Ecuno = 220;
                                        ticketmoneyListTemp.PosItem = 0;
                                        ticketmoneyListTemp.TerminalSerialno = 0;
                                        ticketmoneyListTemp.TerminalNum = tpaidformainEntity.TerminalNum;
                                        ticketmoneyListTemp.Rectype = (int)ticketmoneyList.ticketmoneyListRecType.结算退卡;
                                        ticketmoneyListTemp.Allowtimes = 0;
                                        ticketmoneyListTemp.MerchantInfoID = userInfo.MerchantID;
                                        ticketmoneyListTemp.CardSerialno = 1;
                                        ticketmoneyListTemp.Kind_no = tVIPMemberCardEntitytemp.Kind_no;
                                        ticketmoneyListTemp.PosItemType = 1;
                                        ticketmoneyListTemp.BeforeMoney = tVIPMemberCardEntitytemp.Balancemoney;
                                        ticketmoneyListTemp.Rec_money = tVIPMemberCardEntitytemp.Balancemoney * -1;
                                        ticketmoneyListTemp.LastMoney = 0;
                                        ticketmoneyListTemp.People_id = 0;
                                        ticketmoneyListTemp.IsWrite = 0;
                                        ticketmoneyListTemp.DeletionStateCode = 0;
                                        ticketmoneyListTemp.Enabled = 0;
                                        ticketmoneyListTemp.CreateBy = userInfo.UserName;
                                        ticketmoneyListTemp.CreateOn = tpaidformainEntity.CreateOn;
                                        ticketmoneyListTemp.CreateUserId = userInfo.Id;
                                        ticketmoneyListTemp.OperateOrder = 1;//操作序号
                                        ticketmoneyListTemp.Willmoney = ticketmoneyListTemp.Rec_money;//应充退金额
                                        ticketmoneyListTemp.Rebate = 1.0M;//折扣率
                                        ticketmoneyListTemp.Posttimes = 0;//POST序号
                                        ticketmoneyListTemp.Status = 0;//状态
                                        ticketmoneyListTemp.BackMoney = 0;//硬件退款金额
                                        ticketmoneyListTemp.InOut = -1;//转账方向
                                        ticketmoneyListTemp.ISend = 0;
                                        ticketmoneyListTemp.UpLoaded = 0;
                                        ticketmoneyListTemp.BackTimes = 0;
                                        ticketmoneyListTemp.Idnamelist = tVIPMemberCardEntitytemp.Idname;
                                        ticketmoneyListTemp.Idnolist = tVIPMemberCardEntitytemp.Idno;
                                        ticketmoneyListTemp.Paymoney = tVIPMemberCardEntitytemp.Paymoney * -1;
                                        ticketmoneyListTemp.Givemoney = tVIPMemberCardEntitytemp.Givemoney * -1;
                                        ticketmoneyListTemp.RefundGivemoney = 0; //退赠送款
                                        ticketmoneyListTemp.RefundPaymoney = 0; //退支付款
                                        // The lifetime totals are copied unchanged here, while the
                                        // current pay and gift balances drop to zero.
                                        ticketmoneyListTemp.AllPaymoney = tVIPMemberCardEntitytemp.AllPaymoney;
                                        ticketmoneyListTemp.AllGivemoney = tVIPMemberCardEntitytemp.AllGivemoney;
                                        ticketmoneyListTemp.LastPayMoney = 0;
                                        ticketmoneyListTemp.LastGiveMoney = 0;
                                        ticketmoneyListTemp.Description = "结算退卡,退支付余额:" + tVIPMemberCardEntitytemp.Paymoney + "元,退款方式:" + tpaidformainEntity.PayDetail;
                                        ticketmoneyListTemp.PayType = 0;//支付方式
                                        ticketmoneyListTemp.OperateID = newOrderno;
                                        ticketmoneyListManager ticketmoneyMana = new ticketmoneyListManager(dbBusiness, userInfo);
                                        ticketmoneyMana.Add(ticketmoneyListTemp);
                                        ticketmoneyMana.CurrentTableName = ticketmoneyListCurEntity.TableName;//切换到剩余金额表

                                        // This is the second insert of the same record, made after
                                        // switching CurrentTableName, just as in the other branch.
                                        ticketmoneyMana.Add(ticketmoneyListTemp);
                                        if (!string.IsNullOrEmpty(tVIPMemberCardEntitytemp.Menberid))
                                        {
                                            //余额更新
                                            SVCardInfoOffRep myCardInfoOffRepTempM;
                                            tcinfopushEntity tcinfopushEntityTemp = new tcinfopushEntity();
                                            tcinfopushEntityTemp.State = 0;
                                            tcinfopushEntityTemp.Tid = StringUtil.GetNewObjId();
                                            tcinfopushEntityTemp.Jingquid = userInfo.jingquCode;
                                            tcinfopushEntityTemp.Ttype = "svupdateoff";
                                            tcinfopushEntityTemp.Pid = newOrderno.ToString();
                                            tcinfopushEntityTemp.Pdate = DateTime.Now;
                                            tcinfopushEntityTemp.Vn = 0;
                                            tcinfopushEntityTemp.Enabled = 0;
                                            tcinfopushEntityTemp.DeletionStateCode = 0;
                                            myCardInfoOffRepTempM = new SVCardInfoOffRep();
                                            myCardInfoOffRepTempM.head = new Header();
                                            myCardInfoOffRepTempM.head.partnerid = userInfo.jingquCode;
                                            myCardInfoOffRepTempM.head.TargetName = "svupdateoff";
                                            myCardInfoOffRepTempM.head.noncestr = DSCommon.GenerateOutTradeNo();
                                            myCardInfoOffRepTempM.head.sign = DSCommon.MD5(myCardInfoOffRepTempM.head.partnerid + "#" + myCardInfoOffRepTempM.head.noncestr + "#" + userInfo.jingquKey);
                                            myCardInfoOffRepTempM.cardno = new List<string>();
                                            myCardInfoOffRepTempM.cardno.Add(tVIPMemberCardEntitytemp.Cardno);
                                            tcinfopushEntityTemp.Reqdata = StringUtil.JsonSerialize(myCardInfoOffRepTempM);
                                            tcinfopushManager tcinfopushMana = new tcinfopushManager(dbBusiness, userInfo);
                                            tcinfopushMana.Add(tcinfopushEntityTemp);
                                        }
                                    }
                                }
                                #endregion
                                #region "累加座位库存次数/场次余票次数"
                                // A seat-bound card releases both a session counter and its seat.
                                // A card with no seat but an ActivitySessionID releases only
                                // session quota. A card with neither changes no stock here.
                                if (!string.IsNullOrEmpty(cardEntityLst[i].Seatid))
                                {
                                    int myTemp = 0;
                                    // The seat comes from the seats loaded before the transaction,
                                    // looked up by the card's Seatid.
                                    tActivitySessionSeatEntity tActivitySessionSeatEntityTempTT = tempActivitySessionSeatEntityList.FirstOrDefault(t => t.Id == cardEntityLst[i].Seatid);
                                    // The two Paidtype branches pick the same counter whenever
                                    // IsUseSeat is 0. OfflineUse 1 selects noseatofflinesaleCount,
                                    // 2 selects yuliusaleCount, 3 selects yuliuOnlinesaleCount,
                                    // and any other value selects noseatsaleCount. The branches
                                    // differ only when IsUseSeat is non-zero: 放票 and 团体渠道预留座 seats
                                    // decrement offlinesaleCount, and other seats decrement
                                    // saleCount.
                                    if (tActivitySessionSeatEntityTempTT.Paidtype == (int)PaidType.放票 || tActivitySessionSeatEntityTempTT.Paidtype == (int)PaidType.团体渠道预留座)
                                    {
                                        if (tActivitySessionSeatEntityTempTT.IsUseSeat == 0)
                                        {
                                            if (tActivitySessionSeatEntityTempTT.OfflineUse == 1)
                                            {
                                                strTemp = "update tActivitySession set noseatofflinesaleCount=noseatofflinesaleCount-1 ,SeatUse=SeatUse-1 ,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            else if (tActivitySessionSeatEntityTempTT.OfflineUse == 3)
                                            {
                                                strTemp = "update tActivitySession set yuliuOnlinesaleCount=yuliuOnlinesaleCount-1 ,SeatUse=SeatUse-1 ,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            else if (tActivitySessionSeatEntityTempTT.OfflineUse == 2)
                                            {
                                                strTemp = "update tActivitySession set yuliusaleCount=yuliusaleCount-1 ,SeatUse=SeatUse-1 ,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            else
                                            {
                                                strTemp = "update tActivitySession set noseatsaleCount=noseatsaleCount-1 ,SeatUse=SeatUse-1 ,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            //增加场次可售无座票
                                            myTemp = dbBusiness.ExecuteNonQuery(strTemp);

                                            Log.Info("线上退票," + myTemp, strTemp);
                                        }
                                        else
                                        {
                                            strTemp = "update tActivitySession set offlinesaleCount=offlinesaleCount-1,SeatUse=SeatUse-1,iVersion=iVersion+1 where id ='" + tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            dbBusiness.ExecuteNonQuery(strTemp);
                                        }
                                    }
                                    else
                                    {
                                        if (tActivitySessionSeatEntityTempTT.IsUseSeat == 0)
                                        {
                                            if (tActivitySessionSeatEntityTempTT.OfflineUse == 1)
                                            {
                                                strTemp = "update tActivitySession set noseatofflinesaleCount=noseatofflinesaleCount-1 ,SeatUse=SeatUse-1 ,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            else if (tActivitySessionSeatEntityTempTT.OfflineUse == 2)
                                            {
                                                strTemp = "update tActivitySession set yuliusaleCount=yuliusaleCount-1 ,SeatUse=SeatUse-1 ,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            else if (tActivitySessionSeatEntityTempTT.OfflineUse == 3)
                                            {
                                                strTemp = "update tActivitySession set yuliuOnlinesaleCount=yuliuOnlinesaleCount-1,SeatUse=SeatUse-1,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            else
                                            {
                                                strTemp = "update tActivitySession set noseatsaleCount=noseatsaleCount-1,SeatUse=SeatUse-1,iVersion=iVersion+1 where id ='" +
                                                    tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            }
                                            // Same update and logging as the 放票 branch. The
                                            // counter was chosen by the same OfflineUse mapping.
                                            myTemp = dbBusiness.ExecuteNonQuery(strTemp);

                                            Log.Info("线上退票," + myTemp, strTemp);
                                        }
                                        else
                                        {
                                            strTemp = "update tActivitySession set saleCount=saleCount-1,SeatUse=SeatUse-1,iVersion=iVersion+1 where id ='" + tActivitySessionSeatEntityTempTT.ActivitySessionID + "'";
                                            dbBusiness.ExecuteNonQuery(strTemp);
                                        }
                                    }
                                    // The lock row is matched on three columns: orderID equal to
                                    // the seat's StockCode, ActivityID equal to its session, and
                                    // priceareaid equal to its SeatType. Its lockCount and SeatUse
                                    // each drop by one.
                                    strTemp = "update tActivitySessionLock set lockCount=lockCount-1,SeatUse=SeatUse-1   where orderID ='"
                                        + tActivitySessionSeatEntityTempTT.StockCode
                                        + "' and  ActivityID ='"
                                        + tActivitySessionSeatEntityTempTT.ActivitySessionID
                                        + "' and priceareaid ='"
                                        + tActivitySessionSeatEntityTempTT.SeatType + "'";
                                    dbBusiness.ExecuteNonQuery(strTemp);

                                    // The seat is freed by clearing its order, card, kind and
                                    // paid-type fields. The bUsed=1 condition leaves a seat that
                                    // is already free untouched.
                                    strTemp = "update tActivitySessionSeat set stockCode='',bUsedTime=null, bUsed =0,orderno=null,cardno =null,kind_no=null,paidtype =null where  id ='" + tActivitySessionSeatEntityTempTT.Id + "' and bUsed =1";
                                    dbBusiness.ExecuteNonQuery(strTemp);
                                }
                                else if (!string.IsNullOrEmpty(cardEntityLst[i].ActivitySessionID))
                                {
                                    //如果没有座位，减一个场景销售的额度
                                    tActivitySessionLockEntity tActivitySessionLockEntityTemp = tempActivitySessionLockEntitylist.FirstOrDefault(t => t.Id == cardEntityLst[i].ActivitySessionID);

                                    // OfflineUse 1 decrements noseatofflinesaleCount or
                                    // offlinesaleCount. OfflineUse 2 decrements yuliusaleCount or
                                    // offlinesaleCount. Any other value decrements noseatsaleCount
                                    // or saleCount. In each pair, the first applies when IsUseSeat
                                    // is 0. SeatUse is not changed on this path.
                                    if (tActivitySessionLockEntityTemp.OfflineUse == 1)
                                    {
                                        if (tActivitySessionLockEntityTemp.IsUseSeat == 0)//无座位票
                                        {
                                            strTemp = "update tActivitySession set noseatofflinesaleCount=noseatofflinesaleCount-1,iVersion=iVersion+1 where id ='" + tActivitySessionLockEntityTemp.ActivityID + "'";
                                        }
                                        else
                                        {
                                            strTemp = "update tActivitySession set offlinesaleCount=offlinesaleCount-1,iVersion=iVersion+1 where id ='" + tActivitySessionLockEntityTemp.ActivityID + "'";
                                        }
                                    }
                                    else if (tActivitySessionLockEntityTemp.OfflineUse == 2)
                                    {
                                        if (tActivitySessionLockEntityTemp.IsUseSeat == 0)//无座位票
                                        {
                                            strTemp = "update tActivitySession set yuliusaleCount=yuliusaleCount-1,iVersion=iVersion+1 where id ='" + tActivitySessionLockEntityTemp.ActivityID + "'";
                                        }
                                        else
                                        {
                                            strTemp = "update tActivitySession set offlinesaleCount=offlinesaleCount-1,iVersion=iVersion+1 where id ='" + tActivitySessionLockEntityTemp.ActivityID + "'";
                                        }
                                    }
                                    else
                                    {
                                        if (tActivitySessionLockEntityTemp.IsUseSeat == 0)//无座位票
                                        {
                                            strTemp = "update tActivitySession set noseatsaleCount=noseatsaleCount-1,iVersion=iVersion+1 where id ='" + tActivitySessionLockEntityTemp.ActivityID + "'";
                                        }
                                        else
                                        {
                                            strTemp = "update tActivitySession set saleCount=saleCount-1,iVersion=iVersion+1 where id ='" + tActivitySessionLockEntityTemp.ActivityID + "'";
                                        }
                                    }

                                    dbBusiness.ExecuteNonQuery(strTemp);
                                    // Releases one unit of the lock's quota. The lock row is
                                    // matched by its own Id, not by order and price area as on the
                                    // seat path.
                                    strTemp = "update tActivitySessionLock set lockCount=lockCount-1  where id ='" + tActivitySessionLockEntityTemp.Id + "' ";
                                    dbBusiness.ExecuteNonQuery(strTemp);
                                }
                                #endregion "累加座位库存次数/场次余票次数"
                            }
                            #endregion
                            #region 还原期次次数
                            // Count records are stored exactly as passed in, so the caller must
                            // already have computed the restored counts.
                            tCardResCountManager tCardResCountMana = new tCardResCountManager(dbBusiness, userInfo);
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                tCardResCountMana.Update(tCardResCountEntityLst[i]);
                            }
                            #endregion
                            #region 退销售单
                            // The sale header is optional and is updated as given.
                            if (tbticketsaleEntity!=null)
                            {
                                tbticketsaleManager tbticketsaleMana = new tbticketsaleManager(dbBusiness, userInfo);
                                tbticketsaleMana.Update(tbticketsaleEntity);
                            }
                            #endregion
                            #region 退销售单详细
                            // For each sale line, OfflinereturnId is set to the refund id string,
                            // and the matching tb_ticketsale_detail row gets returnnum incremented
                            // and returnDate set. The detail update reads tbticketsaleEntity, so a
                            // non-null tbticketsaleList requires a non-null tbticketsaleEntity.
                            if (tbticketsaleList != null)
                            {
                                tbticketsaleListManager tbticketsaleListMana = new tbticketsaleListManager(dbBusiness, userInfo);
                                for (int i = 0; i < tbticketsaleList.Count; i++)
                                {
                                    tbticketsaleList[i].OfflinereturnId = rValue;//退票订单编号
                                    tbticketsaleListMana.Update(tbticketsaleList[i]);
                                    dbBusiness.ExecuteNonQuery(@"update tb_ticketsale_detail set returnnum =returnnum+1,returnDate=getdate() where tb_ticketsale_id='" + EscapeSqlLiteral(tbticketsaleEntity.Tb_ticketsale_id) + "' and tb_ticketsale_detail_id ='" + EscapeSqlLiteral(tbticketsaleList[i].Tb_ticketsale_List_id) + "'");
                                }
                            }

                            #endregion
                            #region 退票表
                            tbackticketManager tbackticketMana = new tbackticketManager(dbBusiness, userInfo);
                            ticketkindShopStockManager ticketkindShopStockMana = new ticketkindShopStockManager(dbBusiness, userInfo);//门店库存管理器
                            for (int i = 0; i < tbackticketEntityLst.Count; i++)
                            {
                                // Each back-ticket row is stamped with the refund order id before
                                // insertion. Its kind then decides how stock is restored.
                                tbackticketEntityLst[i].OperateID = newOrderno;
                                tbackticketMana.Add(tbackticketEntityLst[i]);
                                myticketkindEntityTemp = tempticketkindlist.FirstOrDefault(t=>t.Id==tbackticketEntityLst[i].Kind_no);
                                // Kinds with stock type 标签 get Saletimes added back to the shop
                                // stock row for this kind and MerchantID. If no row matches, a new
                                // one is inserted. For example, Saletimes 2 adds 2 to both
                                // StockCountValid and StockCountAll, or creates a row holding 2
                                // and 2.
                                if (myticketkindEntityTemp.StockType == (int)ticketkind.StockType2.标签)
                                {
                                    int myCount = dbBusiness.ExecuteNonQuery(@"update ticket_kind_Shop_Stock set StockCountValid=StockCountValid+" + tbackticketEntityLst[i].Saletimes + ",StockCountAll=StockCountAll+ " + tbackticketEntityLst[i].Saletimes + " where kindno=" + tbackticketEntityLst[i].Kind_no + " and ShopID=" + userInfo.MerchantID);
                                    if (myCount == 0)
                                    {
                                        ticketkindShopStockEntity myticketkindStockShopEntityTemp = new ticketkindShopStockEntity();
                                        myticketkindStockShopEntityTemp.SalePrice = myticketkindEntityTemp.TicketPrice;
                                        myticketkindStockShopEntityTemp.ShopID = userInfo.MerchantID;
                                        myticketkindStockShopEntityTemp.Kindno = myticketkindEntityTemp.Id;
                                        myticketkindStockShopEntityTemp.StockCountAll = tbackticketEntityLst[i].Saletimes;
                                        myticketkindStockShopEntityTemp.StockCountBad = 0;
                                        myticketkindStockShopEntityTemp.StockCountValid = tbackticketEntityLst[i].Saletimes;
                                        myticketkindStockShopEntityTemp.StockAlert = 0;
                                        myticketkindStockShopEntityTemp.UsePrice = 1;
                                        myticketkindStockShopEntityTemp.DeletionStateCode = 0;
                                        myticketkindStockShopEntityTemp.Enabled = 1;
                                        ticketkindShopStockMana.Add(myticketkindStockShopEntityTemp);
                                    }
                                }
                                else if ((myticketkindEntityTemp.StockType == (int)ticketkind.StockType2.计时) || (myticketkindEntityTemp.StockType == (int)ticketkind.StockType2.次卡))
                                {
                                    int myCount = dbBusiness.ExecuteNonQuery(@"update t_daysale set salecount=salecount-" + tbackticketEntityLst[i].Saletimes + " where DeletionStateCode=0 and saledate ='" + EscapeSqlLiteral(tbackticketEntityLst[i].Bodate) + "' and  kindno=" + tbackticketEntityLst[i].Kind_no);
                                    if (myCount == 0)
                                    {
                                        dbBusiness.ExecuteNonQuery(@"insert into t_daysale(kindno,saledate,salecount,DeletionStateCode)values(" + tbackticketEntityLst[i].Kind_no + ",'" + EscapeSqlLiteral(tbackticketEntityLst[i].Bodate) + "'," + tbackticketEntityLst[i].Saletimes + ",0)");
                                    }
                                }
                            }
                            #endregion
                            #region 交通流量同步
                            // Each traffic record is stamped with the refund order id before
                            // insertion.
                            tCardFTInPosItemManager tCardFTInPosItemMana = new tCardFTInPosItemManager(dbBusiness, userInfo);
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                //退货单号
                                tCardFTInPosItemEntityLst[i].OperateID = newOrderno;
                                tCardFTInPosItemMana.Add(tCardFTInPosItemEntityLst[i]);
                            }
                            #endregion
                            #region  退-标线车次表  每次退票都会走并更新
                            // Cards collected in strFZCards have their card_BiaoXian rows marked
                            // with the returned state and the current time, and with sortCode 1
                            // and Enabled 7.
                            if (!string.IsNullOrEmpty(strFZCards))
                            {
                                strTemp = "update card_BiaoXian set basckstate='已退票',bascktime=getdate(),sortCode =1,Enabled=7 where cardno in(" + strFZCards + ")";

                                dbBusiness.ExecuteNonQuery(strTemp);
                            }
                            #endregion
                            #region 旅游卡实名制清空
                            // The real-name binding rows of every returned card are soft-deleted
                            // by setting DeletionStateCode to 1.
                            if (!string.IsNullOrEmpty(strcardnos))
                            {
                                dbBusiness.ExecuteNonQuery("update t_CardNoAndPeople set DeletionStateCode=1 where cardno in(" + strcardnos + ")");
                            }
                            #endregion
                            #region  回收卡库存
                            // StocklistIds starts with "0" so the IN list is never empty; each id
                            // is appended after a comma. For example, ids 5 and 9 give 0,5,9.
                            // Every card-stock row is first copied into recycle stock, then all of
                            // them are reset in a single update.
                            if (myDaysaleListTemp.Count > 0)
                            {
                                string StocklistIds = "0";
                                CardRecycleStockManager cardRecycleStockMana = new CardRecycleStockManager(dbBusiness, userInfo);
                                foreach (var item in myDaysaleListTemp)
                                {
                                    StocklistIds += "," + item.Id;
                                    CardRecycleStockEntity myTemp = new CardRecycleStockEntity();
                                    myTemp.Cardno = item.Cardno;
                                    myTemp.Code = item.Code;
                                    // The recycle entry's Name stores the stock row's order number
                                    // as text, and BuildDate stores its sale date.
                                    myTemp.Name = item.Orderno.ToString();
                                    myTemp.Kind_no = item.Kind_no;
                                    myTemp.BuildDate = item.SaleDate;
                                    myTemp.Enabled = 1;
                                    myTemp.DeletionStateCode = 0;
                                    myTemp.BuildUserID = ConvertUtil.ToInt32(userInfo.Id);
                                    cardRecycleStockMana.AddEntity(myTemp);
                                }


                                strTemp = "update CardStock set Status=0,LevelUserID='" + userInfo.Id + "',Orderno=0,Code='' where id in(" + StocklistIds + ")";
                                dbBusiness.ExecuteNonQuery(strTemp);
                            }
                            #endregion

                            #region 执行SQL
                            // Caller-supplied statements run unchanged inside the same
                            // transaction, in list order. A statement that throws rolls back the
                            // whole refund.
                            if (UpdateLst != null)
                            {
                                for (int i = 0; i < UpdateLst.Count; i++)
                                {
                                    dbBusiness.ExecuteNonQuery(UpdateLst[i]);
                                }
                            }
                            #endregion

                            #region 房间订单表
                            // The room section runs only when a booking entity is supplied. Its
                            // lists are then iterated without null checks, so callers must pass
                            // them (empty is fine).
                            if (tRoomUseInBookEntity != null)
                            {
                                tRoomUseInBookManager tRoomUseInBookMana = new tRoomUseInBookManager(dbBusiness, userInfo);
                                tRoomUseInBookMana.Update(tRoomUseInBookEntity);
                                tRoomUseInBookLstManager tRoomUseInBookLstMana = new tRoomUseInBookLstManager(dbBusiness, userInfo);
                                for (int i = 0; i < tRoomUseInBookLstEntityLst.Count; i++)
                                {
                                    tRoomUseInBookLstMana.Add(tRoomUseInBookLstEntityLst[i]);
                                }

                                tRoomUseInDetailManager tRoomUseInDetailMana = new tRoomUseInDetailManager(dbBusiness, userInfo);
                                for (int i = 0; i < tRoomUseInDetailEntityLst.Count; i++)
                                {
                                    // Each room detail is linked to the refund through OldBillID,
                                    // which is set to the refund id as text.
                                    tRoomUseInDetailEntityLst[i].OldBillID = newOrderno.ToString();
                                    tRoomUseInDetailMana.Update(tRoomUseInDetailEntityLst[i]);
                                }
                                #region 退票结账单
                                if (tRoomUseInPayBillEntity!=null)
                                {
                                    tRoomUseInPayBillManager tRoomUseInPayBillMana = new tRoomUseInPayBillManager(dbBusiness, userInfo);
                                    // The optional pay bill takes the refund id as its Orderno
                                    // before it is inserted.
                                    tRoomUseInPayBillEntity.Orderno = newOrderno.ToString();
                                    tRoomUseInPayBillMana.Add(tRoomUseInPayBillEntity);
                                }
                                #endregion
                                // Releases room-type inventory: each message subtracts its Count
                                // from UseCount and UseCount2 for every date from BeginUseDate to
                                // EndUseDate inclusive. If a message matches no rows, the refund
                                // is rolled back and the method returns with only statusMessage
                                // set.
                                foreach (var item in RoomUpdateMsgLst)
                                {
                                    string tempStr = "update tRoomTypeUseInDate set UseCount =UseCount-" + item.Count + ",UseCount2 =UseCount2-" + item.Count + "  where  MerchantID='" + EscapeSqlLiteral(item.MerchantID) + "'  and  RoomTypeID ='" + EscapeSqlLiteral(item.RoomType) + "' and UseDate >='" + EscapeSqlLiteral(item.BeginUseDate) + "'     and UseDate <='" + EscapeSqlLiteral(item.EndUseDate) + "'   ";
                                    int temp = dbBusiness.ExecuteNonQuery(tempStr);
                                    if (temp == 0)
                                    {
                                        if (dbBusiness.InTransaction)
                                        {
                                            dbBusiness.RollbackTransaction();
                                        }
                                        statusMessage = "释放房间类型库存失败";
                                        return rValue;
                                    }
                                }
                            }
                            #endregion
                            // Reached only when every region has succeeded. Only after the commit
                            // is statusCode set to OK.
                            dbBusiness.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Any exception rolls back a transaction that is still open and is
                            // then rethrown to the caller, so statusCode is not set on this path.
                            if (dbBusiness.InTransaction)
                            {
                                dbBusiness.RollbackTransaction();
                            }
                            throw ex;
                        }
                        finally
                        {
                            // Runs on every exit from the business block. If the helper still
                            // reports an open transaction, it is rolled back and statusMessage is
                            // overwritten. The business connection is closed afterwards.
                            if (dbBusiness.InTransaction)
                            {
                                dbBusiness.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from either connection are rethrown, and the outer finally still
                    // closes the user-center connection.
                    throw ex;
                }
                finally
                {
                    dbCenter.Close();
                }
            }
            // Returns the refund header id string. On early failure paths the method has already
            // returned this value from inside the transaction block.
            return rValue;
        }
        #endregion
	}
}
