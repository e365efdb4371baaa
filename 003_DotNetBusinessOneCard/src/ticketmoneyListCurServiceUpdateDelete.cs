/*
 * Creates, updates and marks deleted ticketmoneyListCur rows, one at a time or in batches. Each
 * method opens the user-center connection, then the business connection, calls
 * ticketmoneyListCurManager, and records an audit entry through the user-center connection; errors
 * are logged there and rethrown. BatchAdd, BatchUpdate, BatchSetDelete and BatchSetDeleteByCodes
 * run their business writes in one transaction that commits after all rows and rolls back on any
 * exception, while the single-row methods begin none. Add, Update and their batch forms report
 * success through statusCode and statusMessage, taken from the manager's message for the matching
 * StatusCode value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoneyListCur 服务类
    /// </summary>
    public partial class ticketmoneyListCurService : MarshalByRefObject, IticketmoneyListCurService
    {
        #region 新增 Add(DotNet.Utilities.BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>编号</returns>
        public string Add(BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the id the manager gives it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Replaced by AddEntity's return value. A failure rethrows instead of returning
            // string.Empty.
            string result = string.Empty;
            // statusCode gets a value up front but statusMessage does not. The compiler allows
            // this because every path that skips its assignment ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The manager performs the insert. No transaction is begun, so the
                            // insert stands on its own.
                            result = manager.AddEntity(entity);
                            // The status is set only after AddEntity returns, so a caller that
                            // receives a return value also receives OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text comes from the manager for the status code just
                            // set.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and includes the
                            // returned id.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新 Update(DotNet.Utilities.BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the text captured before the update. It is declared outside the using blocks
            // but used only inside them.
            string parameterBefore = string.Empty;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Captured from the entity before UpdateEntity runs, so the audit
                            // entry reflects the row before the change.
                            parameterBefore = manager.GetUpdateLog(entity);
                            // The manager writes the entity. result is its affected-row count.
                            result = manager.UpdateEntity(entity);
                            // The status is set only when the update returned without throwing.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry combines the entity's id with the text captured
                            // before the update.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + parameterBefore);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态 SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="id">键值</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the row with the given id as deleted through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // For SetDeleted by id or by condition, the audit entry is written before the
                    // delete, so it exists even when the delete fails. SetDeletedByCode writes its
                    // entry only after success.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // result is the manager's affected-row count for this id.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态 SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks deleted the rows matching one column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // A null parameter.Value throws NullReferenceException here, before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The condition is repeated in the audit entry, written before the delete.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // The pair goes to the manager unchanged. Every row it matches counts
                            // toward result.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态 SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="parameters">参数组</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks deleted the rows matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into the audit entry ahead of the
                    // delete.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // result is the manager's affected-row count for the combined
                            // conditions.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编号置删除状态 SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks deleted the rows with the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Deletes by a (code column, code) pair, so every row the manager
                            // matches on that code is affected.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldCode, code));
                            // Written only after the delete has returned, unlike the other
                            // single-row deletes.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量新增 BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the first insert. A failure on any
                            // entity rolls back the ones already inserted in this call.
                            dbHelper.BeginTransaction();
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            foreach (ticketmoneyListCurEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the id of the last
                                // entity is returned. An empty array returns string.Empty.
                                result = manager.AddEntity(entity);
                                // Each insert gets its own audit entry with its id. These entries
                                // go through the user-center connection and are not undone by a
                                // rollback.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set only after every entity has been added, and before
                            // the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit follows the status assignment. A failing commit still
                            // goes to the catch and rolls back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新 BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one transaction and returns the summed row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Every update in the loop shares this transaction.
                            dbHelper.BeginTransaction();
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            foreach (ticketmoneyListCurEntity entity in entities)
                            {
                                // Captured per entity, immediately before that entity is written.
                                string parameterBefore = manager.GetUpdateLog(entity);
                                // Affected rows are summed over the entities; three entities that
                                // each update one row give 3.
                                result += manager.UpdateEntity(entity);
                                // One audit entry per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + parameterBefore);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Either all entities are updated or, on any exception, none are.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量置删除状态 BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="ids">ID 数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks several ids as deleted in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            // A null ids array throws in string.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    // The audit entry lists all ids and is written before the transaction, so it
                    // remains even when the delete is rolled back.
                    BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // All ids go to the manager in one call. The result is its
                            // affected-row count.
                            result = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量按照编号置删除状态 BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量按照编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作员信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids, then marks those ids deleted in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());//开始调试
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelperUC = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelperUC.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            ticketmoneyListCurManager manager = new ticketmoneyListCurManager(dbHelper, userInfo);
                            // Codes are resolved to ids before BeginTransaction, so the lookup
                            // runs outside the transaction and only the delete is covered by it.
                            ids = manager.GetProperties(ticketmoneyListCurEntity.FieldCode, codes, ticketmoneyListCurEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The manager receives the resolved ids in one call, as in
                            // BatchSetDelete.
                            result = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Logged after the commit, listing the resolved ids rather than the
                            // codes.
                            BaseLogManager.Instance.Add(dbHelperUC, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUC, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUC.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }//类定义结束
}//namespace结束
