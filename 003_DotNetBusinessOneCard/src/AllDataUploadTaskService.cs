/*
 * Exposes read, update, add and soft-delete operations on the records behind
 * AllDataUploadTaskEntity as a WCF service. Each operation opens two database helpers in nested
 * using blocks: the outer one, on the user-center connection, records audit entries and
 * exceptions, and the inner one, on the business connection, does the data work. Nearly all data
 * work goes through an AllDataUploadTaskManager built on the business helper; the paging query
 * calls DbLogic directly. Operations that touch several records begin a transaction on the
 * business helper, commit once after the loop and roll back in the inner catch. The only instance
 * state is the service name and two connection strings, so calls share no per-call data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 全量数据上传任务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class AllDataUploadTaskService : MarshalByRefObject, IAllDataUploadTaskService, IAllDataUploadTaskServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "AllDataUploadTask";

        /// <summary>
        /// 用户中心数据库链接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库链接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 属性        

        #region int SetProperty(UserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // StartDebug's return value is kept and handed back to EndDebug at the end. EndDebug
            // sits after the using block, so it runs only when the method returns normally; an
            // exception skips it.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A plain trace line goes out before any database is opened, so it is written even if
            // both connections later fail. It reads userInfo.RealName, so a null userInfo throws
            // here. ConvertUtil turns the parameter list into readable text.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager call succeeds; on failure the method throws instead of
            // returning it.
            int result = 0;

            // The user-center helper is created first and wraps the business helper. That keeps it
            // open for the whole business step, so both the audit entry and the exception logging
            // in the inner catch can use it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the business helper exists. A
                    // failure here skips the business work and goes straight to the outer catch.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the inner try, so a failed open is logged by the inner
                            // catch and its finally still closes the helper.
                            dbHelper.Open(this.BusinessDbConnection);

                            // The manager works only on the business helper. The user-center
                            // helper is never passed to it, so data work and logging run on
                            // separate connections.
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // The change text is built before SetProperty runs, while the record
                            // still holds its old values. If the two calls were swapped, the text
                            // would be built from the updated record.
                            string log = allDataUploadTaskManager.GetUpdateLog(id, parameters);
                            // The manager's return value is the number of affected rows, and it
                            // becomes the method result as is. No transaction is begun in this
                            // overload, so the update is not grouped under an explicit commit.
                            result = allDataUploadTaskManager.SetProperty(id, parameters);
                            // The audit entry is written only after the update returns, so a
                            // failed update leaves no entry of this kind, only an exception
                            // record. The text pairs the id with the change text built before the
                            // update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception objectException)
                        {
                            // Records the exception through the user-center helper and rethrows
                            // it. The rethrow passes through the outer catch, which records the
                            // same exception a second time.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closing in finally runs on success and failure alike, before the
                            // using block disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Catches failures to open either connection and every exception rethrown by
                    // the inner catch, so inner failures reach this log twice.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    // The user-center connection is closed last, after the business helper's
                    // finally has already run.
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(UserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Same timing pairing as the other operations; an exception leaves EndDebug unreached.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace line shows the single condition and the update list separately.
            // ConvertUtil has one overload for a single pair and another for a list.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;

            // The same two-helper nesting as the id overload; only the way the target id is found
            // differs.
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

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // The condition is turned into one id string via FieldId. The update
                            // then targets only that id, not every row matching the condition;
                            // SetProperty03 fetches all matching ids instead.
                            string id = allDataUploadTaskManager.GetProperty(whereParameter, AllDataUploadTaskEntity.FieldId);
                            // The change text is built for the resolved id before the update runs,
                            // so it reflects the record's values before the change.
                            string log = allDataUploadTaskManager.GetUpdateLog(id, parameters);
                            // Uses the resolved id even if the lookup produced an empty or null
                            // value; the row count returned by the manager then shows whether
                            // anything changed.
                            result = allDataUploadTaskManager.SetProperty(id, parameters);
                            // The audit entry names the resolved id rather than the original
                            // condition, so the log shows which record was touched.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception objectException)
                        {
                            // The exception is recorded here and again by the outer catch once it
                            // is rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection whether the lookup and update
                            // succeeded or not.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Receives connection failures as well as rethrown inner exceptions.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(UserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Starts the timing measured by EndDebug after the helpers are released.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the condition list and the update list are rendered as text for the trace line.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;

            // The user-center helper stays open for the whole loop, so every per-id audit entry
            // goes through one connection.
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

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Every id matching the full condition list is fetched up front, so
                            // rows changed by the loop do not alter which ids are visited.
                            string[] ids = allDataUploadTaskManager.GetProperties(whereParameters, AllDataUploadTaskEntity.FieldId);
                            // result sums the per-id row counts: two ids each affecting one row
                            // give 2. An empty id array skips the loop, returns 0 and writes no
                            // audit entries. No transaction is begun, so the updates are not
                            // grouped under one commit.
                            foreach (string id in ids)
                            {
                                // The change text is built per id before that id's update, so each
                                // entry describes its own record's previous state.
                                string log = allDataUploadTaskManager.GetUpdateLog(id, parameters);
                                // Accumulates instead of assigning, so the return value covers
                                // every id in the batch.
                                result += allDataUploadTaskManager.SetProperty(id, parameters);
                                // One audit entry per id, written right after that id's update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception objectException)
                        {
                            // Recorded here and again by the outer catch after the rethrow. Ids
                            // updated before the failure are not undone by this method, because no
                            // transaction is open.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Runs after a success or a failure partway through the loop.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection failures and rethrown loop failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(UserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">变量</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timing start for this overload; EndDebug runs only after a normal return.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array calls ToString on each value. A null values array
            // throws here, before any connection is opened.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;

            // The user-center helper is outside the business transaction, so the audit entries it
            // writes are not part of that transaction.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper so the inner catch can log through it.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection must be open before BeginTransaction is
                            // called on it.
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the id lookup, so lookup and updates
                            // run inside it. If any update fails, the inner catch rolls back every
                            // update made so far.
                            dbHelper.BeginTransaction();

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Finds the ids of records whose column name holds one of values. The
                            // lookup has to run before the loop because the loop updates by id,
                            // not by the original condition.
                            string[] ids = allDataUploadTaskManager.GetProperties(name, values, AllDataUploadTaskEntity.FieldId);
                            // result sums per-id row counts; zero matching ids commit an empty
                            // transaction and return 0.
                            foreach (string id in ids)
                            {
                                // A single update pair is used here, unlike SetProperty05, which
                                // takes a list.
                                string log = allDataUploadTaskManager.GetUpdateLog(id, parameter);
                                // Accumulated so the return value is the total across all ids.
                                result += allDataUploadTaskManager.SetProperty(id, parameter);
                                // The audit entries go through the user-center helper, so a later
                                // rollback of the business transaction does not remove entries
                                // written for ids already processed.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

                            // Committed only after every id has been updated, so the batch becomes
                            // visible all at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception objectException)
                        {
                            // Undoes every update made in this transaction before the exception is
                            // recorded and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Catches connection failures and the exception rethrown after the rollback.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(UserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">变量</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start; paired with EndDebug after both helpers are released.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values is joined for the trace line, so a null array throws before any connection
            // opens.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;

            // Same outer helper pattern; its audit entries sit outside the business transaction.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Must be open before the transaction begins on it.
                            dbHelper.Open(this.BusinessDbConnection);
                            // Begun before the lookup branch, so both the id lookup and all
                            // updates fall inside one transaction.
                            dbHelper.BeginTransaction();

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Filled by one of two branches below; both yield a string array the
                            // loop can walk.
                            string[] ids = null;
                            // The column name is compared case-insensitively against "id". For
                            // "Id" or "ID" the values are taken as ids directly; any other name
                            // triggers a lookup of matching ids.
                            if (name.ToLower() != "id")
                                ids = allDataUploadTaskManager.GetProperties(name, values, AllDataUploadTaskEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Sums the per-id row counts; an empty values array gives an empty id
                            // list and a result of 0.
                            foreach (string id in ids)
                            {
                                // Uses the full update list, so the change text covers every
                                // column being set for this id.
                                string log = allDataUploadTaskManager.GetUpdateLog(id, parameters);
                                // Every column in parameters is set on this id in one manager
                                // call; the counts add up across ids.
                                result += allDataUploadTaskManager.SetProperty(id, parameters);
                                // Written per id after its update; these entries survive a later
                                // rollback because they use the other helper.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

                            // Commits only after every id has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception objectException)
                        {
                            // Rolls back the whole batch, including the id lookup's transaction
                            // scope, before the exception is logged.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch, which records a rethrown exception a second time.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region int SetBatchProperties(UserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量设置属性
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新值组</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timing start; EndDebug runs only after a normal return.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Joins both arrays for the trace line, so a null ids or updateValues array throws
            // here, before any connection is opened.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // A start entry is written before any business work, so it exists even when
                    // the batch later fails the length check or rolls back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened before the length check, so a
                            // mismatch still goes through the inner catch and finally.
                            dbHelper.Open(this.BusinessDbConnection);

                            // Built before validation; it is only used once the arrays are known
                            // to match.
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match: three ids with two values are rejected before any update
                            // runs.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message says the source-key array and the update-value array
                                // differ in count.
                                Exception newObjectException = new Exception("源键值数组与更新键值数组数量不符");
                                // Recorded here before the throw; the inner and outer catches then
                                // record the same exception again.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, newObjectException);
                                throw newObjectException;
                            }

                            // Begun only after validation, so a rejected call never starts the
                            // update transaction.
                            dbHelper.BeginTransaction();

                            // Position index that pairs each id with its value from updateValues.
                            int i = 0;

                            // Walks ids in order; updateValues[i] is the value for ids[i].
                            foreach (string id in ids)
                            {
                                // Pairs the id with its value at the same position: with ids
                                // {"a","b"} and values {"x","y"}, "a" gets "x" and "b" gets "y".
                                // The change text is built before that id's update.
                                string log = allDataUploadTaskManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Only updateField changes per id; the result adds up the affected
                                // rows across the batch.
                                result += allDataUploadTaskManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per id. It goes through the user-center helper,
                                // so a later rollback does not remove it.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // Advanced after the audit entry, keeping the index in step with
                                // the foreach position.
                                i++;
                            }

                            // Commits the whole batch only after every pair has been applied.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception objectException)
                        {
                            // Rolls back every pairwise update made so far before logging and
                            // rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection failures and rethrown inner exceptions.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetBatchPropertiesByCode(UserInfo userInfo, string[] codes, string updateField, string[] updateValues) 根据编号批量更新属性
        /// <summary>
        /// 根据编号批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新值组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timing start for the code-based batch update.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the trace line; a null array throws before any connection
            // opens.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center helper carries the per-code audit entries.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            // Built before the transaction begins; the manager shares the business
                            // helper and so works inside that transaction.
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // All per-code updates run in this transaction and are committed
                            // together.
                            dbHelper.BeginTransaction();
                            // Position index pairing each code with updateValues at the same
                            // position.
                            int i = 0;

                            // codes and updateValues are read in step, so updateValues needs at
                            // least as many entries as codes. A shorter array throws
                            // IndexOutOfRangeException in the loop, which triggers the rollback;
                            // extra values are ignored.
                            foreach (string code in codes)
                            {
                                // Updates by matching FieldCode directly, with no id lookup and no
                                // change text, so every row carrying that code gets updateField
                                // set. The affected row counts are summed.
                                result += allDataUploadTaskManager.SetProperty(new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the field and the new value
                                // only; no earlier value is captured.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advanced after each code so the next code reads the next value.
                                i++;
                            }

                            // Commits once every code has been applied.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception objectException)
                        {
                            // Undoes all code-based updates in this call before the exception is
                            // logged.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Catches connection failures and the rethrown inner exception.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string[] GetProperties(UserInfo userInfo, string fieldName, string[] values, string targetField) 批量获取属性
        /// <summary>
        /// 批量获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">名称</param>
        /// <param name="values">变量</param>
        /// <param name="targetField">数据列</param>
        /// <returns>目标数据列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timing start for the multi-value read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values is joined for the trace line, so a null array throws before connecting.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Left unassigned until the manager returns; an exception leaves the method before it
            // is read.
            string[] result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the read, so it is recorded even if the
                    // query fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Returns targetField for each record whose fieldName is one of
                            // values; no transaction is used for a read.
                            result = allDataUploadTaskManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded here and again by the outer catch after the rethrow.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection failures and rethrown inner ones.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string[] GetProperties(UserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 批量获取属性
        /// <summary>
        /// 批量获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>目标属性组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timing start for the condition-list read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Renders the condition list as text for the trace line.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the query, so a failing read still leaves this entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Returns targetField from every record matching all conditions in the
                            // list.
                            result = allDataUploadTaskManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for both connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 取得实体
        #region AllDataUploadTaskEntity GetEntity(UserInfo userInfo, string id) 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        public AllDataUploadTaskEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing start for the by-id entity read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null; it is overwritten only when the manager call returns.
            AllDataUploadTaskEntity result = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the read, so the entry exists even if no record is found or
                    // the query fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // The manager turns the matching row into an entity.
                            result = allDataUploadTaskManager.GetEntity(id);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded here and again in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region AllDataUploadTaskEntity GetEntityByCode(UserInfo userInfo, string code) 根据编号获取实体
        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public AllDataUploadTaskEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the by-code entity read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null and is replaced by whatever the manager returns.
            AllDataUploadTaskEntity result = null;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry precedes the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Looks the entity up by its code column rather than its id.
                            result = allDataUploadTaskManager.GetEntityByCode(code);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetIdByCode(UserInfo userInfo, string code) 按编号取Id
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>编号对应Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-to-id lookup.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Assigned only from the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Matches on FieldCode and returns the FieldId column, so the result
                            // is the id of the record with that code.
                            result = allDataUploadTaskManager.GetProperty(
                                new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldCode, code), AllDataUploadTaskEntity.FieldId);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded here and again by the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the lookup.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetNameByCode(UserInfo userInfo, string code) 按编号取名称
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>编号对应名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-to-name lookup.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only from the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Matches on FieldCode and returns FieldName; it uses the same manager
                            // call as GetIdByCode with a different target column.
                            result = allDataUploadTaskManager.GetProperty(
                                new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldCode, code), AllDataUploadTaskEntity.FieldName);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the lookup.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetNameById(UserInfo userInfo, string Id) 按Id取Name
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">编号</param>
        /// <returns>编号对应名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timing start for the id-to-name lookup.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only from the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Wraps the id as a FieldId condition and returns the FieldName column
                            // of the matching record.
                            result = allDataUploadTaskManager.GetProperty(
                                new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldId, Id), AllDataUploadTaskEntity.FieldName);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded here and again in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the lookup.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetProperty(UserInfo userInfo, string id, string targetField) 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">数据列</param>
        /// <returns>目标数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timing start for reading one column by id.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only from the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // The id is wrapped as a FieldId condition, so this reaches the same
                            // manager method as the single-condition overload, with the key column
                            // fixed to the id.
                            result = allDataUploadTaskManager.GetProperty(new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldId, id), targetField);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetProperty(UserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>目标数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timing start for reading one column by an arbitrary single condition.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Calls parameter.Value.ToString() for the trace line, so a condition with a null
            // Value throws NullReferenceException here, before any connection opens.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only from the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // The condition is handed to the manager unchanged; targetField names
                            // the column whose value comes back.
                            result = allDataUploadTaskManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded here and again in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetProperty(UserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取属性
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>目标数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Timing start for reading one column by a condition list.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The list is rendered by ConvertUtil for the trace line.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only from the manager call below.
            string result;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // All conditions in the list are passed to the manager together; the
                            // value of targetField is returned as a string.
                            result = allDataUploadTaskManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 获得数据
        #region DataTable GetDataTable(UserInfo userInfo, string fieldName, string[] values) 按指定条件获取DT
        /// <summary>
        /// 按指定条件获取DT
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值组</param>
        /// <returns>指定条件所查询的DT</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Timing start for the by-values table read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // This trace line omits the service name that the other operations include; values is
            // joined, so a null array throws here.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // A named empty table is created first, but it is replaced by the manager's table once
            // the query succeeds.
            DataTable result = new DataTable(AllDataUploadTaskEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Rows whose fieldName is one of values come back ordered by
                            // FieldSortCode; the caller cannot choose the sort in this overload.
                            result = allDataUploadTaskManager.GetDataTable(fieldName, values, AllDataUploadTaskEntity.FieldSortCode);
                            // The returned table is renamed to the entity's table name. WCF cannot
                            // serialize a DataTable without a name, and this also gives callers a
                            // fixed name whatever the manager produced.
                            result.TableName = AllDataUploadTaskEntity.TableName;
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the query.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region DataTable GetDataTable(UserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 按查询条件等取DT
        /// <summary>
        /// 按查询条件等取DT
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">需要返回的字段逗号分隔，默认或传空时为*查询全部</param>
        /// <param name="whereSql">构造的查询条件串，用于多条件查询，不要提示词where，如 ParentId='001'</param>
        /// <param name="sort">排序串，用于多个排序条件，默认或传空时按 SortCode排序，可传入 T.SortCode DESC ,Id asc 等</param>
        /// <returns>按查询条件等取DT</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Timing start for the free-form table read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged as given, before the sort default is
            // applied below.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so the query is never sent without
            // an ordering.
            if (string.IsNullOrEmpty(sort))
            {
                sort = AllDataUploadTaskEntity.FieldSortCode;
            }
            // A named placeholder table that the query result replaces.
            DataTable result = new DataTable(AllDataUploadTaskEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // whereSql is passed on exactly as given; per the parameter notes it
                            // contains only the condition, without the word where.
                            result = allDataUploadTaskManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed so the serialized table always carries the entity table
                            // name.
                            result.TableName = AllDataUploadTaskEntity.TableName;
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the query.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region DataTable GetDataTable(UserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 参数化取多条记录 
        /// <summary>
        /// 参数化取多条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数组</param>
        /// <param name="selectField">需要返回的字段逗号分隔，默认或传空时为*查询全部</param>
        /// <param name="sort">排序串，用于多个排序条件，默认或传空时按 SortCode排序，可传入 T.SortCode DESC ,Id asc 等</param>
        /// <returns>指定的字段多条记录</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timing start for the parameterized table read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace line shows sort before the default below is applied.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // An empty or null sort is replaced by FieldSortCode, as in the whereSql overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = AllDataUploadTaskEntity.FieldSortCode;
            }
            // Placeholder named table, replaced by the manager's result.
            DataTable result = new DataTable(AllDataUploadTaskEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // The manager takes selectField first and the condition list second,
                            // the reverse of this method's own parameter order.
                            result = allDataUploadTaskManager.GetDataTable(selectField, parameters, sort);
                            // Renamed to the entity table name for serialization.
                            result.TableName = AllDataUploadTaskEntity.TableName;
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the query.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region DataTable GetDataTableByPage(UserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 取分页数据表
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数量</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">需要返回的字段逗号分隔，默认或传空时为*查询全部</param>
        /// <param name="whereSql">构造的查询条件串，用于多条件查询，不要提示词where，如 ParentId='001'</param>
        /// <param name="group">分组，如果需要分组的话</param>
        /// <returns>查询的记录集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timing start for the paged read.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The trace line includes the page index but not the page size.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table replaced by DbLogic's result.
            DataTable result = new DataTable(AllDataUploadTaskEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // The audit entry is written before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Calls DbLogic directly instead of the manager, passing the entity
                            // table name and FieldId as the key column. Unlike the other table
                            // reads, sort is not defaulted here. recordCount is filled by DbLogic
                            // through its out parameter; if the call throws, the method throws
                            // too, so the unset out value is never returned.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, AllDataUploadTaskEntity.TableName, AllDataUploadTaskEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed to the entity table name, as in the other table reads.
                            result.TableName = AllDataUploadTaskEntity.TableName;
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the paged query.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 执行SQL动作
        #region string Add(UserInfo userInfo, AllDataUploadTaskEntity entity, out string statusCode, out string statusMessage) 添加实体
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, AllDataUploadTaskEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing start for adding one entity.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty unless the add succeeds; the method throws instead of returning it on
            // failure.
            string result = string.Empty;
            // Cleared up front; statusMessage is assigned only after a successful add, which the
            // compiler accepts because every other path throws.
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
                            // No transaction is begun for a single add.
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // AddEntity returns the new record's key, which becomes the method
                            // result and appears in the audit text.
                            result = allDataUploadTaskManager.AddEntity(entity);
                            // The OKAdd status name is turned into a string and used as the status
                            // code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager maps the status code to its message text.
                            statusMessage = allDataUploadTaskManager.GetStateMessage(statusCode);
                            // The audit entry is written after the add and carries the new id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown; statusCode and statusMessage are never seen
                            // by the caller on this path.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the add.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int Update(UserInfo userInfo, AllDataUploadTaskEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, AllDataUploadTaskEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing start for updating one entity.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Stays 0 unless UpdateEntity returns.
            int result = 0;
            statusCode = string.Empty;
            // Holds the change text so the audit entry can be written after the update.
            string log = string.Empty;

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
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Built before UpdateEntity so it describes the stored record as it
                            // was before this update.
                            log = allDataUploadTaskManager.GetUpdateLog(entity);
                            // Returns the affected row count for the entity's record.
                            result = allDataUploadTaskManager.UpdateEntity(entity);
                            // OKUpdate as text becomes the status code.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for that status, supplied by the manager.
                            statusMessage = allDataUploadTaskManager.GetStateMessage(statusCode);
                            // Written only after a successful update, combining the entity's id
                            // with the change text built earlier.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown; the status outputs are not returned on this
                            // path.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the update.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeleted(UserInfo userInfo, string id) 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体编号</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timing start for soft-deleting by id.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Stays 0 unless the manager call returns.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the delete flag is set, so it exists even
                    // if the business step fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Passes false as the second argument, as SetDeleted03 and both batch
                            // deletes do; SetDeleted02 and SetDeletedByCode use the
                            // single-argument form.
                            result = allDataUploadTaskManager.SetDeleted(id, false);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the call.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeleted(UserInfo userInfo, KeyValuePair<string, object> parameter) 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timing start for soft-deleting by a single condition.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws on a null Value, before any connection opens.
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Stays 0 unless the manager call returns.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the business work and again reads parameter.Value.ToString().
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Uses the single-argument form of SetDeleted, with the condition
                            // passed straight through.
                            result = allDataUploadTaskManager.SetDeleted(parameter);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the call.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeleted(UserInfo userInfo, List<KeyValuePair<string, object>> parameters) 设置删除状态
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for soft-deleting by a condition list.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager call returns.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The condition list is rendered again for the audit entry, which is written
                    // before the business step.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Passes the whole condition list with false as the second argument.
                            result = allDataUploadTaskManager.SetDeleted(parameters, false);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the call.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeletedByCode(UserInfo userInfo, string code) 根据编号设置删除状态
        /// <summary>
        /// 根据编号设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for soft-deleting by code.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Stays 0 unless the manager call returns.
            int result = 0;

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
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Wraps the code as a FieldCode condition and uses the single-argument
                            // SetDeleted, so every row with that code is matched.
                            result = allDataUploadTaskManager.SetDeleted(new KeyValuePair<string, object>(AllDataUploadTaskEntity.FieldCode, code));
                            // Unlike the other single deletes, the audit entry here is written
                            // only after the delete succeeds.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception objectException)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after the call.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string BatchAdd(UserInfo userInfo, AllDataUploadTaskEntity[] entities, out string statusCode, out string statusMessage) 批量添加实体
        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, AllDataUploadTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing start for adding several entities.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so it ends up holding the key of the last entity added:
            // adding three entities returns the third one's id. An empty array leaves it as
            // string.Empty.
            string result = string.Empty;
            // Cleared so the out parameter has a value before the work starts.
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
                            // All inserts share this transaction and are committed together.
                            dbHelper.BeginTransaction();

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Entities are added in array order; a null array throws here and
                            // triggers the rollback.
                            foreach (AllDataUploadTaskEntity entity in entities)
                            {
                                // Each AddEntity returns that entity's key, which replaces the
                                // previous one in result.
                                result = allDataUploadTaskManager.AddEntity(entity);
                                // One audit entry per inserted id; these go through the
                                // user-center helper and are not undone by a rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            // The status is set before the commit, so even an empty array reports
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for the status, supplied by the manager.
                            statusMessage = allDataUploadTaskManager.GetStateMessage(statusCode);
                            // Commits after every entity has been inserted.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception objectException)
                        {
                            // Rolls back every insert made in this call before the exception is
                            // logged.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchUpdate(UserInfo userInfo, AllDataUploadTaskEntity[] entities, out string statusCode, out string statusMessage) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, AllDataUploadTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing start for updating several entities.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sum of the row counts across all entities.
            int result = 0;
            // Cleared so the out parameter has a value before the work starts.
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
                            // All updates share this transaction.
                            dbHelper.BeginTransaction();

                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Entities are processed in array order; an empty array commits with a
                            // result of 0.
                            foreach (AllDataUploadTaskEntity entity in entities)
                            {
                                // Per-entity change text, built before that entity's update.
                                string log = allDataUploadTaskManager.GetUpdateLog(entity);
                                // Accumulates the row counts, so updating two entities that each
                                // affect one row returns 2.
                                result += allDataUploadTaskManager.UpdateEntity(entity);
                                // One audit entry per entity, carrying its id and change text; a
                                // later rollback does not remove it.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }

                            // Set before the commit, as in BatchAdd.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for the status, supplied by the manager.
                            statusMessage = allDataUploadTaskManager.GetStateMessage(statusCode);
                            // Commits once every entity has been updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception objectException)
                        {
                            // Undoes all updates made in this call before the exception is logged.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchSetDelete(UserInfo userInfo, string[] ids) 批量设置删除标志
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timing start; ids is joined for the trace line, so a null array throws before
            // connecting.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Stays 0 unless the manager call returns.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry lists every requested id and is written before the
                    // transaction, so it exists even when the deletion rolls back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);

                            // The transaction begins after the manager is built and covers only
                            // the single SetDeleted call.
                            dbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call with false as the
                            // second argument, rather than one call per id.
                            result = allDataUploadTaskManager.SetDeleted(ids, false);
                            // Commits once SetDeleted returns.
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception objectException)
                        {
                            // Rolls back the deletion flags set in this call before logging.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchSetDeleteByCodes(UserInfo userInfo, string[] codes) 根据编号批量设置删除状态
        /// <summary>
        /// 根据编号批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timing start; codes is joined for the trace line, so a null array throws before
            // connecting.
            int debugStartTime = Utilities.BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Stays 0 unless the deletion call returns.
            int result = 0;
            // Declared outside the helpers so the resolved ids are available for the audit entry
            // after the commit.
            string[] ids = null;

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
                            AllDataUploadTaskManager allDataUploadTaskManager = new AllDataUploadTaskManager(dbHelper, userInfo);
                            // Codes are resolved to ids before the transaction begins, so the
                            // lookup itself runs outside it. Codes matching no record simply
                            // contribute no ids.
                            ids = allDataUploadTaskManager.GetProperties(AllDataUploadTaskEntity.FieldCode, codes, AllDataUploadTaskEntity.FieldId);
                            // Starts the transaction that covers only the deletion.
                            dbHelper.BeginTransaction();
                            // The resolved ids are flagged in one call with false as the second
                            // argument, the same form BatchSetDelete uses.
                            result = allDataUploadTaskManager.SetDeleted(ids, false);
                            // Commits before the audit entry is written, so the entry appears only
                            // after a successful deletion.
                            dbHelper.CommitTransaction();
                            // The audit text lists the resolved ids, not the codes the caller
                            // passed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception objectException)
                        {
                            // Rolls back the deletion before the exception is logged.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                            throw objectException;
                        }
                        finally
                        {
                            // Closes after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception objectException)
                {
                    // Outer catch for connection and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, objectException);
                    throw objectException;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // EndDebug closes the timing begun at the top of the method; it runs only after a
            // normal return.
            Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion
    }
}
