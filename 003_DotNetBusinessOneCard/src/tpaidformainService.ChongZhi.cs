/*
 * Records card and ticket sales, top-up refunds and their audit outcomes, prepaid-balance
 * transfers in and out, and ticket checks in the business database, each as one transaction. Most
 * methods first add an order row through tpaidformainManager, then stamp its id onto the dependent
 * rows: payment methods, cash ledger, stock operations and mobile pay-info. Failures roll back and
 * are rethrown, and nested finally blocks close the business connection and then the user-center
 * connection. Only ChongZhi checks a mobile payment before writing, and it holds the shared lock
 * while it does. Refund flows add a tNeedAuditBill row whose BillID points at the refund record,
 * and the audit methods later update that record and the bill together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tpaidformainService 的摘要说明:途派单主表操作服务
    /// </summary>
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        // Serialises the mobile payment check and the order write of the sales that take one
        // (ChongZhi, SaveBill, SaveNew2, SaveNew3, BuPiao), so one payment funds one order.
        private static readonly object payInfoLock = new object();

        /// <summary>
        /// 售票业务
        /// </summary>
        /// <param name="tpaidformainEntity">系统售票业务添加（非应付业务险种）</param>
        /// <returns></returns>
        public string ChongZhi(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, ticketpaywayEntity ticketpaywayEntity, tPayInfoEntity tPayInfoEntity, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, out string statusCode, out string statusMessage)
        {
            // On success strRet holds the new order id from tpaidformainManager.AddEntity and is
            // returned. When the payment check stops the sale it stays empty, statusCode also
            // stays empty, and the reason is in statusMessage.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            // The user-center helper is opened before the business helper and closed after it. The
            // business helper is the one that carries the transaction.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The lock is taken after the user-center connection opens and held until the
                    // business helper is disposed. So the payment lookup below and the Orderno
                    // write near the end cannot interleave with another locked sale.
                    lock (payInfoLock)
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            #region 移动支付操作信息已经被使用，或者已经被退款，阻止业务提交。
                            // A null tPayInfoEntity means the sale has no mobile payment, so both
                            // this check and the pay-info write at the end are skipped.
                            if (tPayInfoEntity != null)
                            {
                                tPayInfoManager tPayInfoMgr = new tPayInfoManager(helper, userInfo);
                                // The stored row is looked up only when the Id renders as a
                                // non-empty string. Otherwise there is nothing to compare, and the
                                // payment is inserted as a new row at the end.
                                if (!string.IsNullOrEmpty(tPayInfoEntity.Id.ToString()))
                                {
                                    // The current database copy is read instead of the caller's
                                    // entity, because another sale may already have bound this
                                    // payment to an order.
                                    tPayInfoEntity tPayInfoEnt = tPayInfoMgr.GetEntity(tPayInfoEntity.Id.ToString());
                                    // A stored Orderno above zero means some order already used
                                    // this payment. The return happens before BeginTransaction, so
                                    // nothing is written and the finally blocks only close the
                                    // connections.
                                    if (tPayInfoEnt.Orderno > 0 && tPayInfoEnt.Orderno != null)
                                    {
                                        statusMessage = "移动支付已经被使用,需要重新支付才可售票";
                                        return strRet;
                                    }
                                    // DeletionStateCode 1 on the stored row marks a payment
                                    // refunded while unused. It is rejected the same way, without
                                    // opening a transaction.
                                    if (tPayInfoEnt.DeletionStateCode == 1 && tPayInfoEnt.DeletionStateCode != null)
                                    {
                                        statusMessage = "该移动支付未使用，并已经退款,需要重新支付才可售票";
                                        return strRet;
                                    }
                                }
                            }
                            #endregion

                            // Everything from here to CommitTransaction is one unit: the order,
                            // payment-method, ledger, stock and pay-info rows are either all
                            // stored or none are.
                            helper.BeginTransaction();

                            #region 录入发放表

                            tpaidformainManager tpaidformainManager = new tpaidformainManager(helper, userInfo);

                            // AddEntity returns the new order key as a string, which is both the
                            // return value and, once converted, the id stamped on every dependent
                            // row. For example, "1052" becomes OrderNo 1052.
                            strRet = tpaidformainManager.AddEntity(tpaidformainEntity);
                            int OrderNo = ConvertUtil.ToInt32(strRet);

                            #endregion

                            #region 录入卡片品种《时间》售量

                            // PayWayID keeps "0" when no payment-method entity is supplied.
                            string PayWayID = "0";
                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(helper, userInfo);
                            if (ticketpaywayEntity != null)
                            {
                                // The payment-method row is tied to the new order before it is
                                // written, whichever branch follows.
                                ticketpaywayEntity.Orderno = OrderNo;
                                // An Id rendering as "" or "0" counts as a new row: it is inserted
                                // and Add's returned key becomes PayWayID. Any other Id updates
                                // the existing row and keeps that id.
                                if (ticketpaywayEntity.Id.ToString() != "" && ticketpaywayEntity.Id.ToString() != "0")
                                {
                                    ticketpaywayManager.Update(ticketpaywayEntity);
                                    PayWayID = ticketpaywayEntity.Id.ToString();
                                }
                                else
                                {
                                    PayWayID = ticketpaywayManager.Add(ticketpaywayEntity);
                                }
                            }

                            #endregion

                            #region 向现金账目帐表里面添加相关信息

                            ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);

                            // Each ledger row gets OperateID = OrderNo before insertion, so all
                            // cash entries of this sale share the order id. The list must not be
                            // null; an empty list adds no rows.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListEntityLst[i].OperateID = OrderNo;
                                ticketmoneyListmanager.Add(ticketmoneyListEntityLst[i]);
                            }

                            #endregion

                            #region 更新库存信息

                            tCardResCountManager tCardResCountManager = new tCardResCountManager(helper, userInfo);
                            // Stock count rows are written as supplied, with quantities the caller
                            // has already computed, and they carry no order id.
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                tCardResCountManager.Update(tCardResCountEntityLst[i]);
                            }

                            #endregion

                            #region 插入库存操作表

                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(helper, userInfo);
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                // Each stock-operation row links to the order through OperateID;
                                // with order 1052, every row gets OperateID 1052.
                                tCardFTInPosItemEntityLst[i].OperateID = OrderNo;
                                tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                            }

                            #endregion

                            #region 成功则更新支付系统并更新里面的单号为业务表单号
                            // Writing Orderno onto the pay-info row is what makes the check at the
                            // top reject this payment for any later sale.
                            if (tPayInfoEntity != null)
                            {
                                tPayInfoManager tPayInfoMgr = new tPayInfoManager(helper, userInfo);
                                // This uses the same Id test as the check above. An existing
                                // payment row is updated with the order id; otherwise a new
                                // pay-info row is inserted already carrying it.
                                if (!string.IsNullOrEmpty(tPayInfoEntity.Id.ToString()))
                                {
                                    tPayInfoEntity.Orderno = OrderNo;
                                    tPayInfoMgr.Update(tPayInfoEntity);
                                }
                                else
                                {
                                    tPayInfoEntity.Orderno = OrderNo;
                                    tPayInfoMgr.Add(tPayInfoEntity);
                                }
                            }
                            #endregion
                            
                            // statusCode is set only after the commit succeeds, so OKAdd tells the
                            // caller that every row above was stored.
                            helper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();

                        }
                        catch (Exception ex)
                        {
                            // Rollback here is guarded by InTransaction, so a failure before
                            // BeginTransaction, such as while opening the connection, does not try
                            // to roll back. The exception then goes to the outer handler.
                            if (helper.InTransaction)
                                helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // If the helper still reports an open transaction on the way out, it
                            // is rolled back here and statusMessage asks the user to retry.
                            // helper.Close runs in every case, including the early returns above.
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection, on
                    // success, on early return and on failure.
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="tpaidformainEntity">发放</param>
        public string ChongZhiBack(BaseUserInfo userInfo, List<tAccountPayRecordEntity> tAccountPayRecordEntityLst, tNeedAuditBillEntity tNeedAuditBillEntity, tCZBackRecordEntity tCZBackRecordEntity, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, out string statusCode, out string statusMessage)
        {
            // Returns the id of the new tCZBackRecord row, not the order id. The order id is kept
            // on that record as OrdernoCZCancel.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Unlike ChongZhi, no shared lock is taken and no payment check runs
                            // before the transaction starts.
                            helper.BeginTransaction();

                            #region 录入发放表
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(helper, userInfo);

                            // The refund is booked as its own order row. Its key, OrderCZBackID,
                            // is stamped on the refund record, stock operations, ledger rows and
                            // payment rows below.
                            string strRetOrderCZBackID = tpaidformainManager.AddEntity(tpaidformainEntity);
                            int OrderCZBackID = ConvertUtil.ToInt32(strRetOrderCZBackID);
                            #endregion

                            #region 录入充值退款表

                            tCZBackRecordManager tCZBackRecordMgr = new tCZBackRecordManager(helper, userInfo);

                            //赋值充值退款订单号
                            tCZBackRecordEntity.OrdernoCZCancel = OrderCZBackID;

                            // The refund record is inserted only after OrdernoCZCancel is set, so
                            // it points at the refund order. Its own key then feeds the audit
                            // bill.
                            strRet = tCZBackRecordMgr.AddEntity(tCZBackRecordEntity);
                            int CZBackRecordID = ConvertUtil.ToInt32(strRet);
                            #endregion
                            #region 保存待审核单
                            // An audit bill is added only when the caller supplies one. Its BillID
                            // is the refund record id, which links the bill to the record that the
                            // audit methods later update together.
                            if (tNeedAuditBillEntity != null)
                            {
                                tNeedAuditBillManager tNeedAuditBillMgr = new tNeedAuditBillManager(helper, userInfo);
                                tNeedAuditBillEntity.BillID = CZBackRecordID;
                                tNeedAuditBillMgr.Add(tNeedAuditBillEntity);
                            }
                            #endregion
                            #region 单卡扣款
                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(helper, userInfo);
                            // Each card deduction row links to the refund order through OperateID.
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                tCardFTInPosItemEntityLst[i].OperateID = OrderCZBackID;
                                tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                            }
                            #endregion

                            #region 对充入卡片的账目进行记账
                            tAccountPayRecordManager tAccountPayRecordMgr = new tAccountPayRecordManager(helper, userInfo);
                            // Account records are updated as supplied, without any order id, so
                            // the caller must already have set their new state.
                            for (int i = 0; i < tAccountPayRecordEntityLst.Count; i++)
                            {
                                tAccountPayRecordMgr.Update(tAccountPayRecordEntityLst[i]);
                            }
                            #endregion

                            #region 跟新统计汇总报表
                            ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);
                            // Ledger rows are inserted with OperateID set to the refund order id,
                            // as in ChongZhi.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListEntityLst[i].OperateID = OrderCZBackID;
                                ticketmoneyListmanager.Add(ticketmoneyListEntityLst[i]);
                            }
                            #endregion

                            #region 支付方式以及支付流水 

                            #region ticketpayway
                            ticketpaywayEntity entity;
                            string strRetID;

                            tPayInfoEntity entity_tpay;

                            var ticketpaywayMgr = new ticketpaywayManager(helper, userInfo);
                            var tPayInfoMgr = new tPayInfoManager(helper, userInfo);

                            // A Dictionary enumerates Keys and Values in the same order, so index
                            // i in Keys.ToArray() and Values.ToArray() refers to the same pair.
                            // Each payment method is inserted first because its returned key
                            // becomes the Payid of its pay-info row.
                            for (var i = 0; i < Dictionary_Pay.Count; i++)
                            {
                                entity = Dictionary_Pay.Keys.ToArray()[i];
                                entity.Orderno = OrderCZBackID;
                                strRetID = ticketpaywayMgr.Add(entity);
                                entity_tpay = Dictionary_Pay.Values.ToArray()[i];
                                // A null value means this payment method has no mobile payment
                                // record, so only the method row is written. Keys themselves can
                                // never be null in a Dictionary.
                                if (entity_tpay != null)
                                {
                                    entity_tpay.Orderno = OrderCZBackID;
                                    // If ticketpaywayMgr.Add returns "77", the pay-info row gets
                                    // Payid 77 and the refund order id as Orderno.
                                    entity_tpay.Payid = ConvertUtil.ToInt32(strRetID);
                                    tPayInfoMgr.Add(entity_tpay);
                                }
                            }
                            #endregion

                            #endregion
                            helper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();

                        }
                        catch (Exception ex)
                        {
                            // Any failure after the transaction begins undoes the whole refund
                            // (order, record, bill, deductions, ledger and payments) and is
                            // rethrown.
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // This is the same closing guard as in ChongZhi: a transaction still
                            // open here is rolled back and the retry message is set before the
                            // connection closes.
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 充值退款审批通过后更新信息
        /// </summary>
        public string ChongZhiBack_AuditPass(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity, tCZBackRecordEntity tCZBackRecordEntity, out string statusCode, out string statusMessage)
        {
            // strRet is never assigned in this method, so it always returns an empty string.
            // Success is signalled only by statusCode OKUpdate.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Approval writes no order, ledger or payment rows. It only updates
                            // the refund record and its audit bill, and the two commit or roll
                            // back together.
                            helper.BeginTransaction();

                            tCZBackRecordManager tCZBackRecordMgr = new tCZBackRecordManager(helper, userInfo);
                            // Both entities are written exactly as supplied, so the caller sets
                            // the approved state on them beforehand.
                            tCZBackRecordMgr.Update(tCZBackRecordEntity);

                            tNeedAuditBillManager tNeedAuditBillMgr = new tNeedAuditBillManager(helper, userInfo);
                            tNeedAuditBillMgr.Update(tNeedAuditBillEntity);

                            helper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 账户退款审批通过后更新信息
        /// </summary>
        public string AccountBack_AuditPass(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity, tAccountBackMoneyEntity tAccountBackMoneyEntity, out string statusCode, out string statusMessage)
        {
            // As in ChongZhiBack_AuditPass, the returned string is always empty and statusCode
            // OKUpdate is the success signal.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // A tAccountBackMoney row, the kind YuErBack inserts, and its audit
                            // bill are updated in one transaction, so an approval is never
                            // recorded on only one of them.
                            helper.BeginTransaction();

                            tAccountBackMoneyManager tAccountBackMoneyMgr = new tAccountBackMoneyManager(helper, userInfo);
                            tAccountBackMoneyMgr.Update(tAccountBackMoneyEntity);

                            tNeedAuditBillManager tNeedAuditBillMgr = new tNeedAuditBillManager(helper, userInfo);
                            tNeedAuditBillMgr.Update(tNeedAuditBillEntity);

                            helper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 充值退款审批不通过后逆操作
        /// </summary>
        public string ChongZhiBack_AuditNotPass(BaseUserInfo userInfo, tNeedAuditBillEntity tNeedAuditBillEntity, tCZBackRecordEntity tCZBackRecordEntity, List<tAccountPayRecordEntity> tAccountPayRecordEntityLst, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, out string statusCode, out string statusMessage)
        {
            // Returns the id of the new reversing order, unlike ChongZhiBack, which returns the
            // refund record id.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();

                            #region 录入发放表
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(helper, userInfo);
                            // Rejection books a second order that reverses the refund. Its id is
                            // stored as OrdernoCZCancel2, so the refund record references both the
                            // refund order (OrdernoCZCancel) and this reversal.
                            strRet = tpaidformainManager.AddEntity(tpaidformainEntity);
                            int OrderCZBackID = ConvertUtil.ToInt32(strRet);
                            #endregion

                            #region 更新充值退款表
                            tCZBackRecordManager tCZBackRecordMgr = new tCZBackRecordManager(helper, userInfo);
                            //赋值充值退款订单号
                            tCZBackRecordEntity.OrdernoCZCancel2 = OrderCZBackID;
                            // The existing refund record is updated rather than inserted. No new
                            // record id is needed because the audit bill already points at it.
                            tCZBackRecordMgr.Update(tCZBackRecordEntity);
                            #endregion

                            #region 保存待审核单
                            tNeedAuditBillManager tNeedAuditBillMgr = new tNeedAuditBillManager(helper, userInfo);
                            // There is no null guard here, unlike ChongZhiBack, so the bill entity
                            // is always passed to Update.
                            tNeedAuditBillMgr.Update(tNeedAuditBillEntity);

                            #endregion

                            #region 卡上面扣钱
                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(helper, userInfo);
                            // The reversing card rows link to the reversal order, not to the
                            // original refund order.
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                tCardFTInPosItemEntityLst[i].OperateID = OrderCZBackID;
                                tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                            }
                            #endregion

                            #region 对退款卡片的账目进行记账
                            tAccountPayRecordManager tAccountPayRecordMgr = new tAccountPayRecordManager(helper, userInfo);
                            // Account records are written as supplied, so the caller restores
                            // their state before calling.
                            for (int i = 0; i < tAccountPayRecordEntityLst.Count; i++)
                            {
                                tAccountPayRecordMgr.Update(tAccountPayRecordEntityLst[i]);
                            }
                            #endregion

                            #region 跟新统计汇总报表
                            ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);
                            // Ledger rows for the reversal carry the reversal order id as
                            // OperateID.
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                ticketmoneyListEntityLst[i].OperateID = OrderCZBackID;
                                ticketmoneyListmanager.Add(ticketmoneyListEntityLst[i]);
                            }
                            #endregion

                            #region 支付方式以及支付流水 

                            #region ticketpayway
                            ticketpaywayEntity entity;
                            string strRetID;

                            tPayInfoEntity entity_tpay;

                            var ticketpaywayMgr = new ticketpaywayManager(helper, userInfo);
                            var tPayInfoMgr = new tPayInfoManager(helper, userInfo);

                            // Payments are paired as in ChongZhiBack: each method row is added
                            // first so its key becomes the Payid of the matching pay-info row, and
                            // both carry the reversal order id.
                            for (var i = 0; i < Dictionary_Pay.Count; i++)
                            {
                                entity = Dictionary_Pay.Keys.ToArray()[i];
                                entity.Orderno = OrderCZBackID;
                                strRetID = ticketpaywayMgr.Add(entity);
                                entity_tpay = Dictionary_Pay.Values.ToArray()[i];
                                if (entity_tpay != null)
                                {
                                    entity_tpay.Orderno = OrderCZBackID;
                                    entity_tpay.Payid = ConvertUtil.ToInt32(strRetID);
                                    tPayInfoMgr.Add(entity_tpay);
                                }
                            }
                            #endregion

                            #endregion

                            // Once this commit succeeds, the order, refund record update, bill
                            // update, card rows, account records, ledger and payments are all
                            // stored; statusCode is then OKAdd.
                            helper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;

        }

        /// <summary>
        /// 预存款转入
        /// </summary>
        /// <returns></returns>
        public string YuErBack(BaseUserInfo userInfo, tAccountBackMoneyEntity tAccountBackMoneyEntity, tNeedAuditBillEntity tNeedAuditBillEntity, tpaidformainEntity tpaidformainEntity, ticketmoneyListEntity ticketmoneyListEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, List<tAccountPayRecordEntity> tAccountPayRecordEntityLst, out string statusCode, out string statusMessage)
        {
            // Returns the new tAccountBackMoney id rather than the order id.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();

                            #region 录入发放表
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(helper, userInfo);
                            // The transfer-in order's key is stored on the account refund record
                            // as OrdernoIN, and on the ledger and payment rows.
                            string strRetOrderID = tpaidformainManager.AddEntity(tpaidformainEntity);
                            int OrderCZBackID = ConvertUtil.ToInt32(strRetOrderID);
                            #endregion

                            #region 录入预存款退款表
                            tAccountBackMoneyManager tAccountBackMoneyMgr = new tAccountBackMoneyManager(helper, userInfo);

                            //赋值充值退款订单号
                            tAccountBackMoneyEntity.OrdernoIN = OrderCZBackID;
                            // The inserted record's key becomes the audit bill's BillID and the
                            // OperateID of the account records below.
                            strRet = tAccountBackMoneyMgr.AddEntity(tAccountBackMoneyEntity);
                            int AccountBackRecordID = ConvertUtil.ToInt32(strRet);
                            #endregion
                            #region 保存待审核单
                            // An audit bill is added only when the caller supplies one.
                            if (tNeedAuditBillEntity != null)
                            {
                                tNeedAuditBillManager tNeedAuditBillMgr = new tNeedAuditBillManager(helper, userInfo);
                                tNeedAuditBillEntity.BillID = AccountBackRecordID;
                                tNeedAuditBillMgr.Add(tNeedAuditBillEntity);
                            }
                            #endregion
                            #region 跟新统计汇总报表
                            // Exactly one ledger row is written, with no null check, so a null
                            // entity would throw on this assignment and roll back the whole
                            // transfer.
                            ticketmoneyListEntity.OperateID = OrderCZBackID;
                            ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);
                            ticketmoneyListmanager.Add(ticketmoneyListEntity);

                            #endregion
                            #region 对充入卡片的账目进行记账
                            tAccountPayRecordManager tAccountPayRecordMgr = new tAccountPayRecordManager(helper, userInfo);
                            // Unlike the other methods, these account records get the account
                            // refund record id as OperateID, not the order id. If AddEntity
                            // returned "310", each record's OperateID becomes 310.
                            for (int i = 0; i < tAccountPayRecordEntityLst.Count; i++)
                            {
                                tAccountPayRecordEntityLst[i].OperateID = AccountBackRecordID;
                                tAccountPayRecordMgr.Update(tAccountPayRecordEntityLst[i]);
                            }
                            #endregion
                            #region 支付方式以及支付流水 

                            #region ticketpayway
                            ticketpaywayEntity entity;
                            string strRetID;

                            tPayInfoEntity entity_tpay;

                            var ticketpaywayMgr = new ticketpaywayManager(helper, userInfo);
                            var tPayInfoMgr = new tPayInfoManager(helper, userInfo);

                            // Payments are paired as in ChongZhiBack, with the transfer-in order
                            // id on both method and pay-info rows.
                            for (var i = 0; i < Dictionary_Pay.Count; i++)
                            {
                                entity = Dictionary_Pay.Keys.ToArray()[i];
                                entity.Orderno = OrderCZBackID;
                                strRetID = ticketpaywayMgr.Add(entity);
                                entity_tpay = Dictionary_Pay.Values.ToArray()[i];
                                if (entity_tpay != null)
                                {
                                    entity_tpay.Orderno = OrderCZBackID;
                                    entity_tpay.Payid = ConvertUtil.ToInt32(strRetID);
                                    tPayInfoMgr.Add(entity_tpay);
                                }
                            }
                            #endregion

                            #endregion
                            helper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 预存款转入
        /// </summary>
        /// <returns></returns>
        public string YuErBackCancel(BaseUserInfo userInfo, tAccountBackMoneyEntity tAccountBackMoneyEntity, tNeedAuditBillEntity tNeedAuditBillEntity, tpaidformainEntity tpaidformainEntity, ticketmoneyListEntity ticketmoneyListEntity, List<ticketpaywayEntity> ticketpaywayEntityLst, List<tAccountPayRecordEntity> tAccountPayRecordEntityLst, out string statusCode, out string statusMessage)
        {
            // strRet is never assigned here, so the method always returns an empty string.
            // statusCode OKAdd marks success.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();

                            #region 录入发放表
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(helper, userInfo);
                            // A new order is booked for the cancellation. Its key goes onto the
                            // account refund record as OrdernoOut, alongside the OrdernoIN field
                            // that YuErBack fills.
                            string strRetOrderID = tpaidformainManager.AddEntity(tpaidformainEntity);
                            int OrderCZBackID = ConvertUtil.ToInt32(strRetOrderID);
                            #endregion

                            #region 更新预存款退款表
                            tAccountBackMoneyManager tAccountBackMoneyMgr = new tAccountBackMoneyManager(helper, userInfo);

                            //赋值充值退款订单号
                            tAccountBackMoneyEntity.OrdernoOut = OrderCZBackID;
                            // The existing record is updated, not inserted, so its key must
                            // already be set on the entity.
                            tAccountBackMoneyMgr.Update(tAccountBackMoneyEntity);
                            #endregion

                            #region 更新待审核表
                            tNeedAuditBillManager tNeedAuditBillMgr = new tNeedAuditBillManager(helper, userInfo);
                            // The audit bill is updated unconditionally, inside the same
                            // transaction as the record.
                            tNeedAuditBillMgr.Update(tNeedAuditBillEntity);

                            #endregion

                            #region 跟新统计汇总报表
                            // The ledger row is optional here: a null entity writes no ledger row,
                            // unlike YuErBack.
                            if (ticketmoneyListEntity != null)
                            {
                                ticketmoneyListEntity.OperateID = OrderCZBackID;
                                ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);
                                ticketmoneyListmanager.Add(ticketmoneyListEntity);
                            }
                            #endregion

                            #region 对退款卡片的账目进行记账
                            tAccountPayRecordManager tAccountPayRecordMgr = new tAccountPayRecordManager(helper, userInfo);
                            // Account records are written as supplied, without setting OperateID.
                            for (int i = 0; i < tAccountPayRecordEntityLst.Count; i++)
                            {
                                tAccountPayRecordMgr.Update(tAccountPayRecordEntityLst[i]);
                            }
                            #endregion
                            #region 支付方式以及支付流水 
                            #region ticketpayway
                            var ticketpaywayMgr = new ticketpaywayManager(helper, userInfo);

                            // Only payment-method rows are written on this path, each with the
                            // cancellation order id; no pay-info rows are created. The list must
                            // not be null, and an empty list writes none.
                            for (var i = 0; i < ticketpaywayEntityLst.Count; i++)
                            {
                                ticketpaywayEntityLst[i].Orderno = OrderCZBackID;
                                ticketpaywayMgr.Add(ticketpaywayEntityLst[i]);

                            }

                            #endregion
                            #endregion
                            helper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 车票检票
        /// </summary>
        public string Ticket_Check(BaseUserInfo userInfo, ticketmoneyListEntity ticketmoneyListEntity, tCardFTInPosItemEntity tCardFTInPosItemEntity, tCardResCountEntity tCardResCountEntity, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage)
        {
            // Returns the id of the new ledger row; no order row is created for a check.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();

                            #region 录入账目表

                            ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);
                            // The ledger row is inserted first because its returned key is what
                            // links the stock operation below.
                            strRet = ticketmoneyListmanager.AddEntity(ticketmoneyListEntity);

                            #endregion

                            #region 更新库存信息

                            tCardResCountManager tCardResCountManager = new tCardResCountManager(helper, userInfo);
                            // A single stock count row is updated with the values the caller
                            // computed.
                            tCardResCountManager.Update(tCardResCountEntity);

                            #endregion

                            #region 更新库存操作表

                            // If the ledger insert returned "8841", the stock operation is stored
                            // with OperateID 8841.
                            tCardFTInPosItemEntity.OperateID = ConvertUtil.ToInt32(strRet);
                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(helper, userInfo);
                            tCardFTInPosItemManager.AddEntity(tCardFTInPosItemEntity);

                            #endregion
                            #region 车票更新
                            // The ticket sale row is updated only when one is supplied.
                            if (tbticketsaleEntity != null)
                            {
                                tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(helper, userInfo);
                                tbticketsaleManager.Update(tbticketsaleEntity);
                            }
                            #endregion
                            helper.CommitTransaction();
                            // statusCode becomes OKAdd only after the ledger, stock,
                            // stock-operation and ticket writes commit together.
                            statusCode = StatusCode.OKAdd.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }

        /// <summary>
        /// 车票组检票
        /// </summary>
        public string Ticket_Check(BaseUserInfo userInfo, Dictionary<ticketmoneyListEntity, tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tCardResCountHisEntity> tCardResCountHisEntityLst, out string statusCode, out string statusMessage)
        {
            // Every write in this overload is an update and no row is inserted, so the return
            // value stays empty and statusCode OKUpdate signals success.
            string strRet = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // All three collections must be non-null; an empty one leaves its
                            // table untouched.
                            helper.BeginTransaction();

                            #region 录入账目表

                            ticketmoneyListManager ticketmoneyListmanager = new ticketmoneyListManager(helper, userInfo);
                            ticketmoneyListCurManager ticketmoneyListCurManager = new ticketmoneyListCurManager(helper, userInfo);
                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(helper, userInfo);

                            // Each entry pairs a ledger row with an optional stock-operation row.
                            // The ledger row is always updated, and a null value skips the
                            // stock-operation update.
                            foreach (KeyValuePair<ticketmoneyListEntity, tCardFTInPosItemEntity> kvp in tCardFTInPosItemEntityLst)
                            {
                                ticketmoneyListmanager.Update(kvp.Key);
                                if (kvp.Value != null)
                                    tCardFTInPosItemManager.Update(kvp.Value);
                            }
                            #endregion

                            #region 更新库存信息

                            tCardResCountManager tCardResCountManager = new tCardResCountManager(helper, userInfo);
                            // Stock counts are updated in list order, with the quantities the
                            // caller computed.
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                tCardResCountManager.Update(tCardResCountEntityLst[i]);
                            }
                            #endregion

                            #region 更新车票库存自动变更日志信息
                            tCardResCountHisManager tCardResCountHisManager = new tCardResCountHisManager(helper, userInfo);
                            // Stock history rows are updated, not appended, within the same
                            // transaction as the counts.
                            for (int i = 0; i < tCardResCountHisEntityLst.Count; i++)
                            {
                                tCardResCountHisManager.Update(tCardResCountHisEntityLst[i]);
                            }
                            #endregion

                            // The ledger, stock-operation, count and history updates commit or
                            // roll back as one.
                            helper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();

                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (helper.InTransaction)
                            {
                                helper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }

            }
            return strRet;
        }
    }
}
