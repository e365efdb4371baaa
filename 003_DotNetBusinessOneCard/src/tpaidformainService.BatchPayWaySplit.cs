/*
 * Provides the service entry points for one partial class: deletion flags and batch add or update
 * of tpaidformain records, a combined pay-way change, and a card split that retires one card and
 * writes its replacement rows. Each method opens two helpers in a fixed order, user center first
 * and business second. The user center connection carries operation and exception logs, while the
 * business connection carries the data changes. Connections are closed in reverse order inside
 * finally blocks. Most business writes run inside one transaction on the business helper. The user
 * center log writes stay outside that transaction, so they are not undone by a rollback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public partial class tpaidformainService : MarshalByRefObject, ItpaidformainService, ItpaidformainServiceAuto
    {
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // The start value is handed to EndDebug at the end of the method; because every catch
            // rethrows, EndDebug is reached only when the method succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before any database work, so the call is recorded even if opening
            // a connection fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
            // The user center helper is opened first and closed last, so it is still open when the
            // inner catch logs an exception raised by the business work.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun here, so SetDeleted runs as a single call
                            // keyed on the Code column, and its return value becomes the method's
                            // result.
                            dbHelper.Open(this.BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            result = tpaidformainManager.SetDeleted(
                                        new KeyValuePair<string, object>(tpaidformainEntity.FieldCode, code)
                                        );
                            // The operation log is written only after SetDeleted returns without
                            // throwing.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged here and rethrown; the outer catch logs it
                            // again, so one business failure produces two exception log entries.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both the
                            // success and failure paths before the using block disposes the
                            // helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // 记录用法计时结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量新增实体表
        /// </summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">操作码，11批量新增成功，0批量新增失败。</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>唯一标识</returns>
        public string BatchAdd(BaseUserInfo userInfo, tpaidformainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 记录开始执行日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // This holds only the Id returned by the last AddEntity call; for example, entities
            // added as A, B, C return C, and an empty array returns an empty string.
            string result = string.Empty;
            // statusMessage is assigned only on the success path; when the method throws, the
            // caller never reads either out value.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // One transaction spans every insert, so a failure on the third entity
                            // also undoes the first two. The per-entity log rows written through
                            // the user center helper are not undone.
                            dbHelper.BeginTransaction();
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // 执行保存
                            foreach (tpaidformainEntity entity in entities)
                            {
                                result = tpaidformainManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set to OKAdd even when the array was empty and nothing
                            // was inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tpaidformainManager.GetStateMessage(statusCode);
                            // The commit comes after the status is prepared; if the commit throws,
                            // the catch rolls back and the status values are never seen.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before logging, so the business transaction is
                            // closed even if writing the exception log fails.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            //记录用法计时结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #region public int BatchUpdate(BaseUserInfo userInfo, tpaidformainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体表
        /// </summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="entities">实体实体数组</param>
        /// <param name="statusCode">操作码，14批量修改成功，0批量修改失败。</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>执行数量</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tpaidformainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 记录开始执行日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // The affected counts are summed across entities; two entities whose updates each
            // touch one row give 2.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // 执行保存
                            foreach (tpaidformainEntity entity in entities)
                            {
                                // The log text is built before UpdateEntity runs, so any read it
                                // makes of the stored row sees the state before this entity's
                                // write.
                                string content = tpaidformainManager.GetUpdateLog(entity);
                                result += tpaidformainManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + content);
                            }
                            // The status is set only after every entity updated without an
                            // exception, and before the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tpaidformainManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back here undoes all earlier updates in the batch; their log
                            // rows in the user center database remain.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // 记录用法计时结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="ids">编号列表</param>
        /// <returns>操作数量</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 记录开始执行日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null array throws ArgumentNullException here, before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The request is logged before the deletion runs, so the entry exists even if
                    // SetDeleted later fails and rolls back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // The transaction begins only after the manager exists, so a failure
                            // in the constructor reaches the catch with no transaction open.
                            dbHelper.BeginTransaction();
                            // The result is whatever count SetDeleted returns for the given Ids.
                            result = tpaidformainManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            //记录用法计时结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户基本信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>操作数量</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 记录开始执行日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // This stays null until the lookup runs, and it is only used inside the business
            // block.
            string[] codeIDs = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            // Codes are translated to Ids by reading the Id column of rows whose
                            // Code matches. The read happens before the transaction begins, so it
                            // is outside the rollback scope.
                            codeIDs = tpaidformainManager.GetProperties(tpaidformainEntity.FieldCode, codes, tpaidformainEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The flag is set by Id, not by Code, using the array resolved just
                            // above.
                            result = tpaidformainManager.SetDeleted(codeIDs, false);
                            dbHelper.CommitTransaction();
                            // The resolved Ids, not the submitted codes, are logged, and only
                            // after the commit succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", codeIDs));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // At this point the rollback has already been issued; the exception
                            // goes to both catch blocks' logs.
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            //记录用法计时结束
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion


        #region 收入交治章押金方法


        /// <summary>
        /// 改付款方式
        /// </summary>
        public string SaveChangePayWay(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, ticketpaywayEntity ticketpaywayEntity, out string statusCode, out string statusMessage)
        {
            // Nothing reassigns this value, so the method returns an empty string; callers tell
            // success from statusCode.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Both updates share one transaction, so the main record and the
                            // pay-way record change together or not at all.
                            dbHelper.BeginTransaction();

                            tpaidformainManager tpaidformainManager = new tpaidformainManager(dbHelper, userInfo);
                            tpaidformainManager.Update(tpaidformainEntity);

                            ticketpaywayManager ticketpaywayManager = new ticketpaywayManager(dbHelper, userInfo);
                            ticketpaywayManager.Update(ticketpaywayEntity);

                            dbHelper.CommitTransaction();
                            // The status is assigned after the commit, so it stays empty if the
                            // commit throws.
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            // The InTransaction check prevents a rollback when the failure came
                            // before BeginTransaction or after a successful commit.
                            if (dbHelper.InTransaction)
                            {
                                dbHelper.RollbackTransaction();
                            }
                            throw ex;
                        }
                        finally
                        {
                            //这里必须回滚，否则提示有正在使用的事务处理，再次操作会出错
                            if (dbHelper.InTransaction)
                            {
                                // After a commit or the catch's rollback, InTransaction should be
                                // false. The message is filled only if a transaction is somehow
                                // still open as the method leaves.
                                dbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            // Close runs after the rollback check, so an open transaction is never
                            // left on a closed connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the batch methods, this path writes no exception log before
                    // rethrowing.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;

        }
        #endregion
        #region 收入分拆功能


        
        /// <summary>
        /// 保存分拆功能
        /// </summary> 

        public string SaveSplit(BaseUserInfo userInfo, cardEntity cardEntity, List<cardEntity> cardEntityLst,List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardNoAndPeopleEntity> tCardNoAndPeopleEntityEntityLst,

                                List<tCardResCountEntity> tCardResCountEntityLst,List<tcardsaledEntity> tcardsaledEntityLst, List<tCardFTInPosItemEntity> tCardFTInPosItemEntityLst, List<tCardSplitRecordEntity> tCardSplitRecordEntityLst,

            out string statusCode, out string statusMessage)
        {
            // This ends as the value of the last ticketmoneyList Add or tCardResCount Add to run.
            // Because the res-count loop runs later, its last Add wins whenever that list is
            // non-empty.
            string result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the reset statements, so the
                            // retirement of the original card is undone if any later insert fails.
                            dbHelper.BeginTransaction();

                            // The card manager is created before the resets because it is needed
                            // for the replacement-card inserts that follow them.
                            cardManager cardManager = new cardManager(dbHelper, userInfo);

                            //清空原来的记录 

                            dbHelper.ExecuteNonQuery("update  t_CardFTInPosItem set FTMoney =0  where Cardno=" + dbHelper.GetParameter("Cardno") + " and orderno=" + dbHelper.GetParameter("Orderno"), GetCardParameters(dbHelper, cardEntity));
                            // The res-count row gets status 5, and both money and both times
                            // allowances are reset to zero.
                            dbHelper.ExecuteNonQuery("update t_Card_ResCount   set CardStatus=5,AllowMoney1 =0 ,AllowMoney2 =0 ,AllowTimes1 =0 ,AllowTimes2 =0  where Cardno=" + dbHelper.GetParameter("Cardno") + " and Orderno = " + dbHelper.GetParameter("Orderno"), GetCardParameters(dbHelper, cardEntity));
                            dbHelper.ExecuteNonQuery("update  t_card_saled  set allowtimes= 0 where Cardno=" + dbHelper.GetParameter("Cardno") + " and Orderno = " + dbHelper.GetParameter("Orderno"), GetCardParameters(dbHelper, cardEntity));
                            // The card row itself gets status 1 and a fixed description, and all
                            // its counters and amounts are zeroed. This runs before the new cards
                            // are added, so the original and the replacements are never both
                            // active within the committed result.
                            dbHelper.ExecuteNonQuery("update   card  set CardStatus=1,Description='已被拆分,停用'  , allowtimes=0,saletimes = 0,rec_money=0 ,will_money=0 ,UpLoaded=0 where Cardno=" + dbHelper.GetParameter("Cardno") + "  and Orderno = " + dbHelper.GetParameter("Orderno"), GetCardParameters(dbHelper, cardEntity));
                            
                            //卡数据
                            foreach (var item in cardEntityLst) { 
                                // A null list throws here; the exception reaches the catch and the
                                // resets above are rolled back.
                                cardManager.Add(item);
                            }
                            ticketmoneyListManager ticketmoneyListManager = new ticketmoneyListManager(dbHelper, userInfo);
                            for (int i = 0; i < ticketmoneyListEntityLst.Count; i++)
                            {
                                result = ticketmoneyListManager.Add(ticketmoneyListEntityLst[i]);
                            }
                            //卡类型明细
                            tCardNoAndPeopleManager  tCardNoAndPeopleManager = new tCardNoAndPeopleManager (dbHelper, userInfo);
                            for (int i = 0; i < tCardNoAndPeopleEntityEntityLst.Count; i++)
                            {
                                // These rows are updated rather than added, so they must already
                                // exist for the change to take effect.
                                tCardNoAndPeopleManager.Update(tCardNoAndPeopleEntityEntityLst[i]);
                            } 
                            
                            //可用次数

                            tCardResCountManager tCardResCountManager = new tCardResCountManager (dbHelper, userInfo);

                            // This is reused for each res-count entry to hold the matching
                            // replacement card, or null when none matches.
                            cardEntity cardEntitysigle = null;
                            for (int i = 0; i < tCardResCountEntityLst.Count; i++)
                            {
                                // The first card with the same Ccode wins; for example, two cards
                                // with Ccode X make every X res-count entry copy from the first
                                // one.
                                cardEntitysigle = cardEntityLst.FirstOrDefault(o => o.Ccode == tCardResCountEntityLst[i].Ccode);

                                // When no card matches, the entry keeps its own Idnolist and
                                // Idnamelist unchanged.
                                if (cardEntitysigle != null) {
                                    tCardResCountEntityLst[i].Idnolist = cardEntitysigle.Idnolist; 
                                    tCardResCountEntityLst[i].Idnamelist = cardEntitysigle.Idnamelist;
                                }

                                // The Add happens after the copy so the inserted row carries the
                                // card's lists.
                                result = tCardResCountManager.Add(tCardResCountEntityLst[i]);
                            }

                            //销售数据

                            tcardsaledManager tcardsaledManager = new tcardsaledManager(dbHelper, userInfo);
                            for (int i = 0; i < tcardsaledEntityLst.Count; i++)
                            {
                                // Sales rows are inserted as given, with no lookup against the
                                // card list.
                                tcardsaledManager.Add(tcardsaledEntityLst[i]);
                            } 
                            
                            //余额明细


                            tCardFTInPosItemManager tCardFTInPosItemManager = new tCardFTInPosItemManager(dbHelper, userInfo);
                            for (int i = 0; i < tCardFTInPosItemEntityLst.Count; i++)
                            {
                                // Balance rows are inserted after the old card's FTMoney was
                                // zeroed, so the new amounts sit on their own rows.
                                tCardFTInPosItemManager.Add(tCardFTInPosItemEntityLst[i]);
                            }
                            //记录分拆记录
                            tCardSplitRecordManager tCardSplitRecordManager = new tCardSplitRecordManager(dbHelper, userInfo);
                            for (int i = 0; i < tCardSplitRecordEntityLst.Count; i++)
                            {
                                // The split records are written last, still inside the same
                                // transaction as everything above.
                                tCardSplitRecordManager.Add(tCardSplitRecordEntityLst[i]);
                            }
                             

                            // This single commit covers the resets and every insert and update; an
                            // exception anywhere before it leaves nothing applied.
                            dbHelper.CommitTransaction();
                            // The status is set only after the commit, so it stays empty on any
                            // failure.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // The check skips the rollback when the failure happened before
                            // BeginTransaction or after the commit.
                            if (dbHelper.InTransaction)
                            {
                                dbHelper.RollbackTransaction();
                            }
                            throw ex;
                        }
                        finally
                        {
                            //这里必须回滚，否则提示有正在使用的事务处理，再次操作会出错
                            if (dbHelper.InTransaction)
                            {
                                // The message is set only if a transaction is still open on exit;
                                // on the normal and catch paths it stays empty.
                                dbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is rethrown without an exception log, like SaveChangePayWay.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // The returned string is the result of the last Add described above, or empty when
            // both lists were empty.
            return result;

        }

        /// <summary>
        /// The names Cardno and Orderno must match the placeholders produced by GetParameter in the
        /// reset statements. A new array is built per call so no parameter object is shared between
        /// two commands.
        /// </summary>
        private static IDbDataParameter[] GetCardParameters(IDbHelper dbHelper, cardEntity cardEntity)
        {
            return new IDbDataParameter[]
            {
                dbHelper.MakeParameter("Cardno", cardEntity.Cardno),
                dbHelper.MakeParameter("Orderno", cardEntity.Orderno)
            };
        }
        #endregion







    }

}
