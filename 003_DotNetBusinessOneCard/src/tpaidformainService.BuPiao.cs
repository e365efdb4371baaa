/*
 * Runs ticketing write operations (ticket checkout, allowed-date changes, make-up tickets for park
 * cards, and ticket refunds) as service methods on tpaidformainService. Ticket_Check,
 * ChangeChkDate and BuPiao share one shape: open the user-center connection, then open the
 * business connection, begin a transaction, and write through per-table manager objects built on
 * that same dbHelper so every write joins the transaction. On success they commit and set
 * statusCode to StatusCode.OK; on an exception they roll back and rethrow, and a finally block
 * rolls back any transaction still open. The BackTicket overloads carry no logic of their own and
 * only fill in default arguments for the fullest overload.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tpaidformainService 接口
    /// </summary>
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        /// <summary>
        /// 票务结帐
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="tNeedAuditBillEntity">结帐单</param>
        /// <param name="ticketmoneyListEntity">结帐金额</param>
        /// <param name="tCardFTInPosItemEntity">结帐卡片中转表</param>
        /// <param name="statusCode">Web通信状态码</param>
        /// <param name="statusMessage">Web通信消息</param>
        /// <returns>票务结帐单序号</returns>
        public string Ticket_Check(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity, ticketmoneyListEntity ticketmoneyListEntity, tCardFTInPosItemEntity tCardFTInPosItemEntity, out string statusCode, out string statusMessage)
        {
            // Callers should treat statusCode as the success signal: it stays empty unless the
            // commit is reached, while result may already hold an id.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            // The user-center helper is opened first and closed last, in the outer finally, so it
            // stays open for the whole nested business transaction.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Every manager below is built on this dbHelper, so the money record,
                            // card transfer row and audit bill commit or roll back together.
                            dbHelper.BeginTransaction();

                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(dbHelper, userInfo);
                            // AddEntity returns the new ticketmoneyList key as a string; it
                            // becomes the method's return value and the link id for the rows that
                            // follow.
                            result = ticketmoneyListManager.AddEntity(ticketmoneyListEntity);
                            ticketmoneyListCurEntity ticketmoneyListCurEntity = new ticketmoneyListCurEntity();
                            ticketmoneyListCurEntity.GetCopy(ticketmoneyListEntity);

                            // The card transfer row is optional: when null, only the money record
                            // and the audit bill are written.
                            if (tCardFTInPosItemEntity != null)
                            {
                                // Ties the transfer row to the new money record through OperateID,
                                // using the key returned by AddEntity.
                                tCardFTInPosItemEntity.OperateID = ConvertUtil.ToInt32(result);
                                tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(dbHelper, userInfo);
                                tCardFTInPosItemManager.AddEntity(tCardFTInPosItemEntity);
                            }

                            //更新审核状态
                            tNeedAuditBillManager tNeedAuditBillManager = new tNeedAuditBillManager(dbHelper, userInfo);
                            // BillID2 links the audit bill to the new money record before the bill
                            // is saved, for both the insert and the update branch.
                            tNeedAuditBillEntity.BillID2 = ConvertUtil.ToInt32(result);
                            // Chooses insert or update by Id: if Id is null, the comparison with 1
                            // is false and the null test catches it, so Add runs; if Id is 0, Add
                            // runs; if Id is 5, Update runs.
                            if (tNeedAuditBillEntity.Id < 1 || null == tNeedAuditBillEntity.Id)
                            {
                                tNeedAuditBillManager.Add(tNeedAuditBillEntity);
                            }
                            else
                            {
                                tNeedAuditBillManager.Update(tNeedAuditBillEntity);
                            }
                            // The status is set only after the commit returns, so an exception
                            // thrown during the commit leaves statusCode empty.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before rethrowing so that nothing written earlier in the
                            // method persists; the exception still reaches the caller.
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // A second guard: any path that leaves the try with the transaction
                            // still open is rolled back here, and the caller gets a retry message.
                            if (dbHelper.InTransaction)
                            {
                                dbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            // Closing happens in finally, so the business connection is released
                            // on success, on failure and on an early return alike.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows after the inner blocks have already rolled back and closed the
                    // business connection; the outer finally then closes the user-center
                    // connection.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 导入/修改 变更日期记录 允许使用新功能
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="cardEntityLst">change  修改允许使用日期 原文写到了Chkdate 上、但是无法操作 更改为SC7Num</param>
        /// <param name="tcardsaledEntityLst">change  修改允许使用日期 原文写到了Chkdate 上、但是无法操作 更改为SC7Num</param>
        /// <param name="tAllcardEntityLst">change  修改允许使用日期 原文写到了Chkdate 上、但是无法操作 更改为SC7Num</param>
        /// <param name="TicketAddDaysRecordEntityLst">信息记录表</param>
        /// <param name="statusCode">Web通信状态码</param>
        /// <param name="statusMessage">Web通信消息</param>
        /// <returns></returns>
        public string ChangeChkDate(BaseUserInfo userInfo, List<cardEntity> cardEntityLst, List<tcardsaledEntity> tcardsaledEntityLst, List<tAllcardEntity> tAllcardEntityLst, List<TicketAddDaysRecordEntity> TicketAddDaysRecordEntityLst, out string statusCode, out string statusMessage)
        {
            // result is never assigned in this method, so it always returns an empty string;
            // success shows only through statusCode.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All three card tables and the date-change records are written in
                            // this one transaction, so a failure partway through keeps none of the
                            // changes.
                            dbHelper.BeginTransaction();

                            cardManager cardManager = new cardManager(dbHelper, userInfo);

                            // Each card row is updated as passed in; this method only persists
                            // entities whose new dates the caller has already set.
                            for (int i = 0; i < cardEntityLst.Count; i++)
                            {
                                cardManager.Update(cardEntityLst[i]);
                            }

                            tcardsaledManager tcardsaledManager = new tcardsaledManager(dbHelper, userInfo);
                            // Sold-card rows are updated in list order, after the card rows.
                            for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                            {
                                tcardsaledManager.Update(tcardsaledEntityLst[i]);
                            }

                            tAllcardManager tAllcardManager = new tAllcardManager(dbHelper, userInfo);
                            // The all-card table gets the same treatment as the two tables above.
                            for (int i = 0; i < tAllcardEntityLst.Count; i++)
                            {
                                tAllcardManager.Update(tAllcardEntityLst[i]);
                            }
             

                            TicketAddDaysRecordManager TicketAddDaysRecordManager = new TicketAddDaysRecordManager(dbHelper, userInfo);
                            // Date-change records are inserted, never updated, so passing the same
                            // record twice stores it twice.
                            for (int i = 0; i < TicketAddDaysRecordEntityLst.Count; i++)
                            {
                                TicketAddDaysRecordManager.Add(TicketAddDaysRecordEntityLst[i]);
                            }
                         

                            // The commit is reached only after every update and insert has
                            // succeeded; otherwise the catch and finally blocks roll everything
                            // back.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (dbHelper.InTransaction)
                            {
                                dbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 游园卡补票
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity">补票记录Entity</param>
        /// <param name="ticketpaywayEntityLst">支付信息Entity集合</param>
        /// <param name="tPayInfoEntity">交易记录Entity</param>
        /// <param name="m3detailEntity">余额卡明细</param>
        /// <param name="TicketBuPiaoEntity">补票明细</param>
        /// <param name="cardEntityOld"></param>
        /// <param name="UpdateLst"></param>
        /// <param name="statusCode">Web通信状态码</param>
        /// <param name="statusMessage">Web通信消息</param>
        /// <returns>补票记录单号</returns>
        public string BuPiao(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, tPayInfoEntity tPayInfoEntity, m3detailEntity m3detailEntity, TicketBuPiaoEntity TicketBuPiaoEntity, cardEntity cardEntityOld, List<string> UpdateLst, out string statusCode, out string statusMessage)
        {
            // result ends up holding the new tpaidformain key, which is also the order number
            // written into the make-up ticket detail and every payment row.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // Holds payInfoLock across the whole business transaction, so the
                    // read-check-write of the mobile payment's Orderno below does not interleave
                    // with other code that locks the same object.
                    lock (payInfoLock)
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            DateTime _NowTime = DateTime.Now;
                            // 保存tpaidformain
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // The main make-up ticket record is saved first because its key is
                            // needed by every later row.
                            result = tpaidformainManager.AddEntity(tpaidformainEntity);

                            // Converts the returned key once and reuses it for
                            // TicketBuPiaoEntity.Orderno2, each ticketpayway Orderno and the
                            // mobile payment Orderno.
                            int intOrderno = ConvertUtil.ToInt32(result);

                            TicketBuPiaoManager TicketBuPiaoManager = new TicketBuPiaoManager(dbHelper, userInfo);
                            TicketBuPiaoEntity.Orderno2 = intOrderno;
                            TicketBuPiaoManager.Add(TicketBuPiaoEntity);

                            // 保存门票支付信息
                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
                            // Every payment row is stamped with the new order number before it is
                            // saved, whether it is inserted or updated.
                            for (int i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].Orderno = intOrderno;
                                // An Id that prints as empty (a null nullable value) or as "0"
                                // means a new row: Id null or 0 leads to Add, while Id 12 leads to
                                // Update of the existing row with the new order number.
                                if (ticketpaywayEntityLst[i].Id.ToString() != "" && ticketpaywayEntityLst[i].Id.ToString() != "0")
                                {
                                    ticketpaywayManager.Update(ticketpaywayEntityLst[i]);
                                }
                                else
                                {
                                    ticketpaywayManager.Add(ticketpaywayEntityLst[i]);
                                }
                            }


                            // The mobile payment check runs only when the caller passes a payment
                            // record; card or cash-only make-ups skip it.
                            if (tPayInfoEntity != null)
                            {
                                tPayInfoManager tPayInfoManager = new tPayInfoManager(dbHelper, userInfo);
                                // Reloads the payment from the database by Id instead of trusting
                                // the caller's copy, so the Orderno tested below reflects what is
                                // committed.
                                tPayInfoEntity tPayInfoEntityCheck = tPayInfoManager.GetEntity(tPayInfoEntity.Id.ToString());
                                // A payment already bound to an order cannot be reused: Orderno 0
                                // lets the payment be claimed by this order, while an Orderno of
                                // 1035 rejects the make-up ticket.
                                if (tPayInfoEntityCheck.Orderno > 0)
                                {
                                    // On this path statusCode stays empty and result still holds
                                    // the key from AddEntity, although that insert is rolled back;
                                    // the finally blocks still close both connections.
                                    statusMessage = "移动支付已经被使用,需要重新支付才可售票";
                                    dbHelper.RollbackTransaction();
                                    return result;
                                }
                                else
                                {
                                    // Binding the payment to the new order inside the locked
                                    // transaction ensures a second use of the same payment sees
                                    // Orderno greater than 0.
                                    tPayInfoEntityCheck.Orderno = intOrderno;
                                    tPayInfoManager.Update(tPayInfoEntityCheck);
                                }

                            }


                            // 保存账户信息
                            cardManager cardManager = new cardManager(dbHelper, userInfo);
                            // Writes back the card account as the caller built it; this method
                            // computes no balance itself.
                            cardManager.Update(cardEntityOld);

                            // 保存余额卡校验码明细
                            m3detailManager m3detailManager = new m3detailManager(dbHelper, userInfo);
                            // The balance-card detail row is always added, so m3detailEntity must
                            // be supplied.
                            m3detailManager.Add(m3detailEntity);

                            // Runs the caller-supplied SQL statements in list order inside the
                            // same transaction, so they commit or roll back together with the rows
                            // above.
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                dbHelper.ExecuteNonQuery(UpdateLst[i]);
                            }

                          
                            // Commit happens only after all inserts, updates and raw statements
                            // have succeeded.
                            dbHelper.CommitTransaction();
                            statusCode = StatusCode.OK.ToString();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (dbHelper.InTransaction)
                            {
                                dbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }


        /// <summary>
        /// 门票退票
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity">退票订单Entity</param>
        /// <param name="Dictionary_Pay">订单支付状态Entity</param>
        /// <param name="cardEntityLst">需导入账户信息明细</param>
        /// <param name="tbackticketEntityLst">退票明细Entity</param>
        /// <param name="statusCode">Web通信状态码</param>
        /// <param name="statusMessage">Web通信消息</param>
        /// <returns>退票订单</returns>
        public string BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst, List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, out string statusCode, out string statusMessage)
        {
            // Forwards the call with tbticketsaleEntity set to null, which covers refunds with no
            // reservation cancellation or deposit refund.
            return BackTicket(userInfo, tpaidformainEntity, Dictionary_Pay, cardEntityLst, tbackticketEntityLst, tCardFTInPosItemEntityLst, tCardResCountEntityLst, null, out statusCode, out statusMessage);
        }

        /// <summary>
        /// 门票退票
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tpaidformainEntity">退票订单Entity</param>
        /// <param name="Dictionary_Pay">订单支付状态Entity</param>
        /// <param name="cardEntityLst">需导入账户信息明细</param>
        /// <param name="tbackticketEntityLst">退票明细Entity</param>
        /// <param name="tbticketsaleEntity">取消预约或预约金退款</param>
        /// <param name="statusCode">Web通信状态码</param>
        /// <param name="statusMessage">Web通信消息</param>
        /// <returns>退票订单</returns>
        public string BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst, List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage)
        {
            // Forwards the call with tbticketsaleList set to null, adding one more default on top
            // of the overload above.
            return BackTicket(userInfo, tpaidformainEntity, Dictionary_Pay, cardEntityLst, tbackticketEntityLst, tCardFTInPosItemEntityLst, tCardResCountEntityLst, tbticketsaleEntity, null, out statusCode, out statusMessage);
        }
        public string BackTicket(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<cardEntity> cardEntityLst, List<tbackticketEntity> tbackticketEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> tbticketsaleList, out string statusCode, out string statusMessage)
        {
            // Builds a fresh empty shop-count list for each call so the full overload never
            // receives a shared or null collection here.
            List<tShopCountRecordEntity> Inserttshopcountrecordlist = new List<tShopCountRecordEntity>();
            List<分账账户变更> payReverseList = new List<分账账户变更>();
            // Passes seven null arguments after tbticketsaleList, then the two empty lists, to the
            // fullest BackTicket overload, whose result and status values are returned unchanged.
            return BackTicket(userInfo, tpaidformainEntity, Dictionary_Pay, cardEntityLst, tbackticketEntityLst, tCardFTInPosItemEntityLst, tCardResCountEntityLst, tbticketsaleEntity, tbticketsaleList, null, null, null, null, null, null, null, Inserttshopcountrecordlist, payReverseList, out statusCode, out statusMessage);
        }
    }
}
