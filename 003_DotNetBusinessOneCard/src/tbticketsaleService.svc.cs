/*
 * Provides the service operations for ticket booking orders: marking rows deleted, batch inserts
 * and updates, reading one order, saving a whole order across several tables, and recording ticket
 * pickup and ticket checking. Most methods open a user-center helper and, nested inside it, a
 * business helper, each from DbHelperFactory. They build managers over the business helper and, in
 * the methods that log, write operation and exception logs through the user-center helper. Methods
 * that change several rows wrap the work in one business transaction. That transaction is
 * committed only after every step succeeds, and it is rolled back in the catch before the
 * exception is rethrown. AddAll runs the caller's SQL, then saves sale, detail, list, list-ID,
 * payment, package list and package detail rows in that order. CreateUploadTask works differently:
 * it opens no connection and hands one task record to the upload task service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 门票预约订单表
    /// </summary>
    public partial class tbticketsaleService : MarshalByRefObject, ItbticketsaleService, ItbticketsaleServiceAuto
    {
        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号置删除状态
        /// </summary> 
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks the order rows whose Code equals code as deleted, with no transaction. The
            // user-center helper is opened first so that both the operation log and any exception
            // can be written through it. The debug start value reaches EndDebug only on the
            // success path, because a thrown exception skips that call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must not be null: RealName is read here before any try block, so a null
            // userInfo throws before a connection exists and nothing is written to the exception
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int num = 0;
            // The user-center helper is the outer block and the business helper the inner one, so
            // the business connection closes in its own finally before the user-center connection.
            // An exception raised inside is logged by the inner catch, rethrown, and logged again
            // by the outer catch.
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(BusinessDbConnection);
                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            // SetDeleted gets a single field/value pair, so every row whose Code
                            // equals code is affected. num is the count the manager returns, for
                            // example 0 when no row has that code.
                            num = tbticketsaleManager.SetDeleted(new KeyValuePair<string, object>(tbticketsaleEntity.FieldCode, code));
                            // The operation log is written only after SetDeleted returns. A failed
                            // delete therefore leaves only an exception log entry.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            // Rethrowing hands the exception to the outer catch, which logs it
                            // through the same user-center helper before passing it to the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure, before the outer block closes the user-center
                            // connection.
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
        #endregion
        #region public string BatchAdd(BaseUserInfo userInfo, tbticketsaleEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tbticketsaleEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities inside one business transaction, so any exception makes the
            // rollback discard every row added so far. The per-entity log entries go through the
            // user-center helper, which the business transaction does not cover, so they stay
            // after a rollback.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // id is overwritten on each pass, so the method returns only the Id of the last entity
            // added. With an empty array id stays string.Empty, the empty transaction still
            // commits, and statusCode is OKAdd.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(BusinessDbConnection);
                            businessDB.BeginTransaction();
                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            // entities is enumerated without a null check. A null array throws
                            // inside the try, which triggers the rollback and rethrow.
                            foreach (tbticketsaleEntity entity in entities)
                            {
                                id = tbticketsaleManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The OK status is set before CommitTransaction. If the commit throws,
                            // the catch rolls back and rethrows, and the caller gets the
                            // exception.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tbticketsaleManager.GetStateMessage(statusCode);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Because rollback comes first, the business changes are undone even
                            // if logging the exception then fails.
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion
        #region public int BatchUpdate(BaseUserInfo userInfo, tbticketsaleEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tbticketsaleEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and adds up the counts that UpdateEntity
            // returns. For example, three entities that each update one row return 3. Any failure
            // rolls back all of them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int num = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(BusinessDbConnection);
                            businessDB.BeginTransaction();
                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            foreach (tbticketsaleEntity entity in entities)
                            {
                                // The update log text is taken before UpdateEntity runs for this
                                // entity. It is then attached to the entity's Id in the operation
                                // log.
                                string updateLog = tbticketsaleManager.GetUpdateLog(entity);
                                num += tbticketsaleManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // The status is set only after the loop has processed every entity,
                            // and before the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tbticketsaleManager.GetStateMessage(statusCode);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
        #endregion
        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks the given Ids deleted in one transaction. Here the operation log is written
            // before any change is made, so it records the request even when SetDeleted later
            // fails and rolls back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join rejects a null array, so a null ids throws here, before any connection
            // is opened and outside every try block.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int num = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(BusinessDbConnection);
                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            // The transaction begins after the manager is built and wraps only the
                            // SetDeleted call. num is the count SetDeleted returns.
                            businessDB.BeginTransaction();
                            num = tbticketsaleManager.SetDeleted(ids, false);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
        #endregion
        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Turns codes into Ids first and then marks those Ids deleted in a transaction. Codes
            // that match no row add no Id, so only rows that exist are passed to SetDeleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int num = 0;
            string[] ids = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(BusinessDbConnection);
                            tbticketsaleManager tbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            // The code-to-Id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that wraps SetDeleted.
                            ids = tbticketsaleManager.GetProperties(tbticketsaleEntity.FieldCode, codes, tbticketsaleEntity.FieldId);
                            businessDB.BeginTransaction();
                            num = tbticketsaleManager.SetDeleted(ids, false);
                            businessDB.CommitTransaction();
                            // This entry is written after the commit and lists the resolved Ids,
                            // not the codes the caller passed.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
        #endregion
        #region 取得tbticketsaleEntity通过主键
        /// <summary>
        /// 取得tbticketsaleEntity
        /// </summary>
        public tbticketsaleEntity GetEntityBytb_ticketsale_id(BaseUserInfo userInfo, string tb_ticketsale_id)
        {
            // Reads one order row by tb_ticketsale_id and builds the entity from the result.
            // Unlike the Batch methods, it writes no operation or exception log and rethrows
            // exceptions unchanged. A call that returns always returns a constructed entity, even
            // when no row matched, because entity is assigned right after the query.
            tbticketsaleEntity entity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(BusinessDbConnection);
                            tbticketsaleManager manager = new tbticketsaleManager(businessDB, userInfo);
                            // GetParameter gives the placeholder syntax for the configured
                            // database, and MakeParameter binds the value. The id is therefore
                            // sent as a parameter rather than placed into the SQL text.
                            DataTable dataTable = businessDB.Fill("select *  from tb_ticketsale where tb_ticketsale_id = " + businessDB.GetParameter("tb_ticketsale_id"), new IDbDataParameter[] { businessDB.MakeParameter("tb_ticketsale_id", Convert.ToString(tb_ticketsale_id)) });
                            // The entity is built from the whole DataTable, so how many rows came
                            // back is left to the entity constructor.
                            entity = new tbticketsaleEntity(dataTable);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return entity;
        }
        #endregion





        #region 门票订单信息入库

        /// <summary>
        /// 门票订单信息入库
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="tbticketsaleEntityLst">门票总订单实体列表</param>
        /// <param name="tbticketsaledetailEntityLst">门票预约详细列表</param>
        /// <param name="tbticketsaleListEntityLst">门票明细订单列表实体</param>
        /// <param name="tbticketsalepayEntityLst">门票支付方式列表实体</param>
        /// <param name="tbticketsalezuhedetailEntityLst">套票核销详细列表</param>
        /// <param name="tbticketsalezuheListEntityLst">套票核销主列表</param>
        /// <param name="tbticketsaleListIDEntityLst">详细门票预约票列表</param>
        /// <param name="UpdateSql">先行执行的更新语句</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">状态信息</param>
        public string AddAll(BaseUserInfo userInfo
            , List<tbticketsaleEntity> tbticketsaleEntityLst
            , List<tbticketsaledetailEntity> tbticketsaledetailEntityLst
            , List<tbticketsaleListEntity> tbticketsaleListEntityLst
            , List<tbticketsalepayEntity> tbticketsalepayEntityLst
            , List<tbticketsalezuhedetailEntity> tbticketsalezuhedetailEntityLst
            , List<tbticketsalezuheListEntity> tbticketsalezuheListEntityLst
            , List<tbticketsaleListIDEntity> tbticketsaleListIDEntityLst
            , List<string> UpdateSql
            , out string statusCode
            , out string statusMessage)
        {
            // Saves a complete order in one business transaction. The caller's UpdateSql
            // statements run first, then sale rows, details, list rows, list-ID rows, payments,
            // package list rows and package detail rows, in that order. Any exception rolls back
            // every step. The return value joins the sale Ids with ';', for example "5;7" for two
            // sale entities with Ids 5 and 7.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开当前库
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务库
                            businessDB.Open(BusinessDbConnection);
                            businessDB.BeginTransaction();
                            // The counter is declared outside the loop so that every later loop
                            // resets and reuses the same variable.
                            int i = 0;
                            // UpdateSql and the sale, detail, list and list-ID lists are used
                            // without null checks, so passing null for any of them throws and
                            // rolls back. Each UpdateSql string is executed as given, with no
                            // parameters, before any entity is saved.
                            for (; i < UpdateSql.Count; i++)
                                businessDB.ExecuteNonQuery(UpdateSql[i]);

                            //保存门票预约入库
                            string Returnid = "";
                            var tbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            for (i = 0; i < tbticketsaleEntityLst.Count; i++)
                            {
                                string IdOne = "";
                                // An Id whose string form is empty means a new row to insert. Any
                                // non-empty Id means an existing row to update, so callers mark
                                // new rows by leaving Id empty.
                                if (string.IsNullOrEmpty(tbticketsaleEntityLst[i].Id.ToString()))
                                    IdOne = tbticketsaleManager.AddEntity(tbticketsaleEntityLst[i]);
                                else
                                {
                                    // For an existing sale entity, Update runs and the entity's
                                    // own Id goes into the return value, because no new Id is
                                    // generated.
                                    tbticketsaleManager.Update(tbticketsaleEntityLst[i]);
                                    IdOne = tbticketsaleEntityLst[i].Id.ToString();
                                    // Only updated sale entities with State 2 also copy Bdate and
                                    // Edate into the validity columns of card and t_Card_ResCount
                                    // rows with the same Orderno. Newly added entities and other
                                    // states leave those tables untouched.
                                    if (tbticketsaleEntityLst[i].State == 2)
                                    {
                                        string UpdateCard = @"update card set Starttime =" + businessDB.GetParameter("Starttime") + ",Endtime=" + businessDB.GetParameter("Endtime") + " where orderno =" + businessDB.GetParameter("orderno");
                                        businessDB.ExecuteNonQuery(UpdateCard, new IDbDataParameter[] { businessDB.MakeParameter("Starttime", Convert.ToString(tbticketsaleEntityLst[i].Bdate)), businessDB.MakeParameter("Endtime", Convert.ToString(tbticketsaleEntityLst[i].Edate)), businessDB.MakeParameter("orderno", tbticketsaleEntityLst[i].Orderno) });
                                        UpdateCard = @"update t_Card_ResCount set ValidDateTimeBegin =" + businessDB.GetParameter("ValidDateTimeBegin") + ",ValidDateTimeEnd=" + businessDB.GetParameter("ValidDateTimeEnd") + " where Orderno =" + businessDB.GetParameter("Orderno");
                                        businessDB.ExecuteNonQuery(UpdateCard, new IDbDataParameter[] { businessDB.MakeParameter("ValidDateTimeBegin", Convert.ToString(tbticketsaleEntityLst[i].Bdate)), businessDB.MakeParameter("ValidDateTimeEnd", Convert.ToString(tbticketsaleEntityLst[i].Edate)), businessDB.MakeParameter("Orderno", tbticketsaleEntityLst[i].Orderno) });
                                    }
                                }
                                // The separator is added only when Returnid already holds text, so
                                // there is no leading ';'. For example, Ids 5 then 7 build "5" and
                                // then "5;7".
                                if (Returnid != "")
                                    Returnid += ";";
                                Returnid += IdOne;
                            }


                            //保存门票预约详细
                            var tbticketsaledetailManager = new tbticketsaledetailManager(businessDB, userInfo);
                            // Details, list rows, payments and package rows follow the same rule
                            // that an empty Id means insert. Their new Ids are not collected and
                            // do not appear in the return value.
                            for (i = 0; i < tbticketsaledetailEntityLst.Count; i++)
                            {
                                if (string.IsNullOrEmpty(tbticketsaledetailEntityLst[i].Id.ToString()))
                                    tbticketsaledetailManager.AddEntity(tbticketsaledetailEntityLst[i]);
                                else
                                {
                                    tbticketsaledetailManager.Update(tbticketsaledetailEntityLst[i]);
                                }
                            }

                            //保存总门票预约票列表入库
                            var tbticketsaleListManager = new tbticketsaleListManager(businessDB, userInfo);
                            for (i = 0; i < tbticketsaleListEntityLst.Count; i++)
                            {
                                if (string.IsNullOrEmpty(tbticketsaleListEntityLst[i].Id.ToString()))
                                    tbticketsaleListManager.AddEntity(tbticketsaleListEntityLst[i]);
                                else
                                {
                                    tbticketsaleListManager.Update(tbticketsaleListEntityLst[i]);
                                }
                            }


                            //保存详细门票预约票列表入库
                            var tbticketsaleListIDManager = new tbticketsaleListIDManager(businessDB, userInfo);
                            // List-ID rows are always inserted, whatever their Id holds. This is
                            // the only list that is never updated.
                            for (i = 0; i < tbticketsaleListIDEntityLst.Count; i++)
                            {
                                tbticketsaleListIDManager.AddEntity(tbticketsaleListIDEntityLst[i]);
                            }

                            //保存门票支付方式列表入库
                            if (tbticketsalepayEntityLst != null)
                            {
                                var tbticketsalepayManager = new tbticketsalepayManager(businessDB, userInfo);
                                for (i = 0; i < tbticketsalepayEntityLst.Count; i++)
                                {
                                    if (string.IsNullOrEmpty(tbticketsalepayEntityLst[i].Id.ToString()))
                                        tbticketsalepayManager.AddEntity(tbticketsalepayEntityLst[i]);
                                    else
                                    {
                                        tbticketsalepayManager.Update(tbticketsalepayEntityLst[i]);
                                    }
                                }
                            }

                            //保存套票核销主入库
                            if (tbticketsalezuheListEntityLst != null)
                            {
                                // Package list rows are saved before package detail rows, even
                                // though the parameter list names the details first.
                                var tbticketsalezuheListManager = new tbticketsalezuheListManager(businessDB, userInfo);
                                for (i = 0; i < tbticketsalezuheListEntityLst.Count; i++)
                                {
                                    if (string.IsNullOrEmpty(tbticketsalezuheListEntityLst[i].Id.ToString()))
                                        tbticketsalezuheListManager.AddEntity(tbticketsalezuheListEntityLst[i]);
                                    else
                                    {
                                        tbticketsalezuheListManager.Update(tbticketsalezuheListEntityLst[i]);
                                    }
                                }
                            }

                           
                            //保存套票核销详细入库
                            if (tbticketsalezuhedetailEntityLst != null)
                            {
                                var tbticketsalezuhedetailManager = new tbticketsalezuhedetailManager(businessDB, userInfo);
                                for (i = 0; i < tbticketsalezuhedetailEntityLst.Count; i++)
                                {
                                    if (string.IsNullOrEmpty(tbticketsalezuhedetailEntityLst[i].Id.ToString()))
                                        tbticketsalezuhedetailManager.AddEntity(tbticketsalezuhedetailEntityLst[i]);
                                    else
                                    {
                                        tbticketsalezuhedetailManager.Update(tbticketsalezuhedetailEntityLst[i]);
                                    }
                                }
                            }


                            // id gets the joined sale Ids only after every step has run. The
                            // status is set before the commit, so a commit failure goes through
                            // the rollback path and the exception reaches the caller.
                            id = Returnid;
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tbticketsaleManager.GetStateMessage(statusCode);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDB.RollbackTransaction();
                            // The exception is rethrown without the exception logging that the
                            // Batch methods do.
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return id;
        }

        #endregion


        /// <summary>
        /// Writes an order's pickup time to card, ticketpayway and tpaidfor_main in one
        /// transaction. The returned id is always string.Empty and statusMessage stays empty, so
        /// statusCode is the only result that carries information.
        /// </summary>
        public string UpdateUploadBefore(BaseUserInfo userInfo
            , tbticketsaleEntity tbticketsaleEntity
            , out string statusCode
            , out string statusMessage)
        {
            string id = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开当前库
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务库
                            businessDB.Open(BusinessDbConnection);
                            businessDB.BeginTransaction();

                            // An Orderno of zero or below skips all three updates, but the empty
                            // transaction still commits and statusCode is still OKUpdate.
                            if (tbticketsaleEntity.Orderno > 0)
                            {


                                // GetTicketTime is bound as its ToString form. card and
                                // ticketpayway match the orderno column, while tpaidfor_main
                                // matches its id column against the order number.
                                businessDB.ExecuteNonQuery(@"update card set Usedate =" + businessDB.GetParameter("Usedate") + " where  orderno =" + businessDB.GetParameter("orderno"), new IDbDataParameter[] { businessDB.MakeParameter("Usedate", tbticketsaleEntity.GetTicketTime.ToString()), businessDB.MakeParameter("orderno", tbticketsaleEntity.Orderno) });
                                businessDB.ExecuteNonQuery(@"update ticketpayway set Usedate =" + businessDB.GetParameter("Usedate") + " where  orderno =" + businessDB.GetParameter("orderno"), new IDbDataParameter[] { businessDB.MakeParameter("Usedate", tbticketsaleEntity.GetTicketTime.ToString()), businessDB.MakeParameter("orderno", tbticketsaleEntity.Orderno) });
                                // Here Orderno is bound as a string, while the two statements
                                // before bind it without conversion.
                                businessDB.ExecuteNonQuery(@"update tpaidfor_main set GetTicketTime =" + businessDB.GetParameter("GetTicketTime") + "  where  id =" + businessDB.GetParameter("id"), new IDbDataParameter[] { businessDB.MakeParameter("GetTicketTime", tbticketsaleEntity.GetTicketTime.ToString()), businessDB.MakeParameter("id", tbticketsaleEntity.Orderno.ToString()) });
                            }
                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            businessDB.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return id;
        }




        /// <summary>
        /// Records ticket checking in one transaction. It updates the sale entity, then marks
        /// either the supplied list rows or, when there are none, the detail rows as checked. The
        /// returned id is always string.Empty, and statusMessage is set only after a successful
        /// commit.
        /// </summary>
        public string UpdateUpload(BaseUserInfo userInfo
            , tbticketsaleEntity tbticketsaleEntity
            , List<tbticketsaledetailEntity> tbticketsaledetailEntityLst
            , List<tbticketsaleListEntity> tbticketsaleListEntityLst
            , out string statusCode
            , out string statusMessage)
        {

            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //打开当前库
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            //打开业务库
                            businessDB.Open(BusinessDbConnection);
                            businessDB.BeginTransaction();

                            var UpdatetbticketsaleManager = new tbticketsaleManager(businessDB, userInfo);
                            // The sale entity is updated first and without conditions, even when
                            // both lists are null or empty.
                            UpdatetbticketsaleManager.Update(tbticketsaleEntity);

                            


                            // List rows take precedence: when both lists have entries, the detail
                            // entities are ignored entirely.
                            if (tbticketsaleListEntityLst != null && tbticketsaleListEntityLst.Count > 0)
                            {
                                var UpdatetbticketsaleListManager = new tbticketsaleListManager(businessDB, userInfo);
                                for (int i = 0; i < tbticketsaleListEntityLst.Count; i++)
                                {
                                    // Enabled set to 10 marks the list row as checked. The
                                    // matching tb_ticketsale_detail row is found by the sale's id
                                    // and by the list row's Tb_ticketsale_List_id used as the
                                    // detail id. Its ChenkedNum is then raised by one in SQL, so a
                                    // second call raises it again, for example from 1 to 2.
                                    tbticketsaleListEntityLst[i].Enabled = 10;
                                    // The message is logged before Update runs, so it appears even
                                    // if the update fails and the transaction rolls back.
                                    Log.Info("门票[" + tbticketsaleListEntityLst[i].Code + "]核销成功,Enabled=10");
                                    UpdatetbticketsaleListManager.Update(tbticketsaleListEntityLst[i]);
                                    businessDB.ExecuteNonQuery(@"update tb_ticketsale_detail set ChenkedNum =ChenkedNum+1,Description='核销成功' where tb_ticketsale_id=" + businessDB.GetParameter("tb_ticketsale_id") + " and tb_ticketsale_detail_id =" + businessDB.GetParameter("tb_ticketsale_detail_id"), new IDbDataParameter[] { businessDB.MakeParameter("tb_ticketsale_id", Convert.ToString(tbticketsaleEntity.Tb_ticketsale_id)), businessDB.MakeParameter("tb_ticketsale_detail_id", Convert.ToString(tbticketsaleListEntityLst[i].Tb_ticketsale_List_id)) });
                                }
                            }
                            else if (tbticketsaledetailEntityLst != null && tbticketsaledetailEntityLst.Count > 0)
                            {
                                var UpdatetbticketSalDetailManager = new tbticketsaledetailManager(businessDB, userInfo);
                                for (int i = 0; i < tbticketsaledetailEntityLst.Count; i++)
                                {
                                    // In the detail path ChenkedNum is set equal to GetNum rather
                                    // than incremented, so each detail counts as fully checked at
                                    // once. For example, GetNum 3 makes ChenkedNum 3.
                                    tbticketsaledetailEntityLst[i].ChenkedNum = tbticketsaledetailEntityLst[i].GetNum;
                                    tbticketsaledetailEntityLst[i].Description = "核销成功";
                                    UpdatetbticketSalDetailManager.Update(tbticketsaledetailEntityLst[i]);
                                }
                            }
                            businessDB.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = UpdatetbticketsaleManager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            businessDB.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            return id;
        }


        #region 创建订单上传任务

        /// <summary>
        /// 创建订单上传任务
        /// </summary>
        public void CreateUploadTask(BaseUserInfo UserInfo,string Item,string ItemKey,string ItemValue,int delete = 0)
        {
            // Queues one upload task through ItemsUploadTaskService with the given item, key and
            // value. A null or empty ItemValue returns without queuing anything. Exceptions are
            // logged and not rethrown, and the status code and message returned by Add are not
            // examined.
            try
            {
                if (string.IsNullOrEmpty(ItemValue))
                {
                    return;
                }
                ItemsUploadTaskEntity Entity = new ItemsUploadTaskEntity();
                Entity.Items = Item;
                Entity.ItemsKey = ItemKey;
                Entity.ItemsValue = ItemValue;
                // DeletionStateCode takes delete, which defaults to 0, and Enabled is always 1.
                Entity.DeletionStateCode = delete;
                Entity.Enabled = 1;
                string ReturnStatusCode = string.Empty;
                string ReturnStatusMessage = string.Empty;
                DBServiceHelper.ItemsUploadTaskService.Add(UserInfo, Entity, out ReturnStatusCode, out ReturnStatusMessage);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the method returns normally to its
                // caller.
                Log.Error("创建上传档案信息", "创建上传档案信息任务异常:" + ex.Message);
            }
        }

        #endregion





    }
}
