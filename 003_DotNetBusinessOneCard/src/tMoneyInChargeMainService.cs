/*
 * Exposes create, read, update, delete-flag and paging operations on tMoneyInChargeMain records,
 * plus two methods that save a main record together with its tMoneyInChargeDetail rows. Apart from
 * SaveNew and SaveNew2, every method follows one shape. It starts a debug timer and writes a text
 * log line. It then opens a user-centre helper and, nested inside it, a business helper. It builds
 * a tMoneyInChargeMainManager on the business helper for the data work and writes audit entries
 * and exception logs through the user-centre helper. Both helpers are closed in finally blocks,
 * and the timer is ended only when no exception escapes. Methods that write several rows wrap them
 * in a transaction begun on the business helper; single-row writes and reads run without one.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tMoneyInChargeMainService
    /// 扩展功能层
    /// 缺省异常处理：提供缺省的异常处理机制。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tMoneyInChargeMainService : MarshalByRefObject, ItMoneyInChargeMainService, ItMoneyInChargeMainServiceAuto
    {
        // 服务名
        private string serviceName = "tMoneyInChargeMain";

        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when the instance is created, so
        /// a later change to BaseSystemInfo does not reach an existing instance. Each method opens
        /// this one for BaseLogManager audit entries and BaseExceptionManager logs.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Each method opens this one for the table data itself; every tMoneyInChargeMainManager
        /// and tMoneyInChargeDetailManager is built on a helper opened with it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// SetProperty 设置属性的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值</param>
        /// <returns>操作结果，>0 成功，小于0 失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Finds the ids of rows whose column `name` holds any of `values`, then applies the
            // single `parameter` update to each of them inside one business transaction. It
            // returns the sum of the counts the manager reports per row. The value from StartDebug
            // is only a start marker handed back to EndDebug at the end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This line runs before any connection opens, so a null `userInfo` or `values` throws
            // here and nothing reaches the database. String.Join renders each value with ToString,
            // for example values {3, 8} logs as "name:3,8".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Stays 0 when no row matches; the empty transaction is still committed and the caller
            // gets 0.
            int result = 0;
            // The user-centre helper is opened first and stays open through the whole business
            // block, because the per-row audit entries and the exception logs inside that block
            // are written through it.
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    // Nesting the business helper inside the user-centre using means the business
                    // helper is closed and disposed first, while userDb is still open to log a
                    // failure.
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update run on the same transaction of bizDb.
                            bizDb.BeginTransaction();
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // This overload always goes through the lookup, even when `name` is
                            // the id column itself; SetProperty05 skips the lookup in that case.
                            string[] ids = tMoneyInChargeMainManager.GetProperties(name, values, tMoneyInChargeMainEntity.FieldId);

                            foreach (string id in ids)
                            {
                                // The change description is built before SetProperty runs, so
                                // whatever GetUpdateLog reads from the business database is the
                                // row as it stood before this write.
                                string updateLog = tMoneyInChargeMainManager.GetUpdateLog(id, parameter);
                                // Counts add up across rows: two matched ids each reporting 1 give
                                // a result of 2.
                                result += tMoneyInChargeMainManager.SetProperty(id, parameter);
                                // The audit entry goes through userDb, not bizDb, so it is written
                                // outside the transaction begun on bizDb.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only after every matched row has been updated; any exception
                            // inside the loop skips the commit and goes to the rollback below.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes every update made in this call. The error is then logged to
                            // the user-centre database and rethrown to the caller.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on commit and on rollback alike, so the business connection is
                            // released before control leaves the inner using.
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Receives failures from opening the user-centre connection and from audit
                    // writes, as well as anything rethrown by the inner catch. It logs through
                    // userDb and rethrows, so the caller sees the exception.
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs on every exit path, including the rethrows above.
                    userDb.Close();
                }
            }

            // Skipped whenever an exception propagates, so the debug timing only records calls
            // that finished.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// SetProperty 设置属性的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值</param>
        /// <returns>操作结果，>0 成功，小于0 失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Works like SetProperty04, but takes a list of column/value pairs to apply to each
            // row. When `name` is "id" in any letter case, it treats `values` as the ids directly
            // and skips the lookup. The loop, the transaction and the summed result follow the
            // same rules.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null `values` or `userInfo` throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            bizDb.BeginTransaction();
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            string[] ids = null;
                            // The comparison lowercases `name`, so "Id", "ID" and "id" all take
                            // the direct path below. Any other column name goes through the
                            // manager lookup.
                            if (name.ToLower() != "id")
                            {
                                // Resolves the matching row ids inside the open transaction; an
                                // empty result leaves the loop with nothing to do and `result` at
                                // 0.
                                ids = tMoneyInChargeMainManager.GetProperties(name, values, tMoneyInChargeMainEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its ToString text and null stays null, so
                                // values {5, null} become ids {"5", null}. A null id is handed to
                                // GetUpdateLog and SetProperty unchanged.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // Ids are processed in array order; a duplicate id is updated, counted
                            // and audited once per occurrence.
                            foreach (string id in ids)
                            {
                                // Built before the write, so the description comes from the row as
                                // it was before this call changed it.
                                string updateLog = tMoneyInChargeMainManager.GetUpdateLog(id, parameters);
                                // Adds the manager's count for this row, for example 1 + 1 + 0 = 2
                                // for three ids where the last matches nothing.
                                result += tMoneyInChargeMainManager.SetProperty(id, parameters);
                                // One audit entry per id, carrying the pre-write change
                                // description. It goes through userDb, so it sits outside the
                                // bizDb transaction.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after all ids are done; a failure on any id rolls back
                            // the earlier ones too.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back every row changed in this call before the error is logged
                            // and rethrown.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// SetBatchProperties 批量更新属性的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="ids">属性名</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值组</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes one column across several rows, pairing ids[i] with updateValues[i] by
            // position, all inside one transaction. With ids {"7","9"} and updateValues {"A","B"},
            // row 7 gets "A" and row 9 gets "B" in the column named by `updateField`. The return
            // value is the sum of the per-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined here, so a null `ids` or `updateValues` throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                                + String.Join(",", ids) + "），对应更新（列"
                                + updateField + "的值 "
                                + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);

                    // This start entry is written before the business connection is opened, so it
                    // exists even when the later update fails or is rolled back.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);

                            // The manager is built before the length check and before the
                            // transaction; it uses the same bizDb helper, so its later writes fall
                            // inside the transaction begun below.
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);

                            // The arrays must have equal length, because updateValues is indexed
                            // by the loop position. With 3 ids and 2 values, this throws before
                            // any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message says the source key array and the update value array
                                // differ in count. The exception is logged here, then leaves
                                // through the enclosing catch blocks like any other failure.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userDb, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only once the length check has passed, so a
                            // mismatch never opens one.
                            bizDb.BeginTransaction();

                            // Walks updateValues in step with the foreach over ids; it is
                            // incremented at the end of each pass.
                            int count = 0;
                            foreach (string id in ids)
                            {
                                // The description is built from a single pair of updateField and
                                // the paired value, before the write changes the row.
                                string updateLog = tMoneyInChargeMainManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // Each row gets only its own paired value; the counts reported per
                                // row are summed into `result`.
                                result += tMoneyInChargeMainManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // The audit entry records the id and the pre-write description
                                // through userDb, outside the bizDb transaction.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances to the value that pairs with the next id.
                                count++;
                            }

                            // Commits all paired updates together; any failure before this point
                            // leaves every row unchanged.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Also reached by the length-mismatch exception, which is raised
                            // before BeginTransaction.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// SetBatchPropertiesByCode 通过编号设置属性
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="codes">属性名</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值组</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Writes one column by code rather than by id: codes[i] selects the rows and
            // updateValues[i] is the value written. Each pair is applied by a single manager call
            // inside one transaction, with no id lookup. The return value is the sum of the
            // reported counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null `codes` or `updateValues` throws in this String.Join before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                               + String.Join(",", codes) + "），对应更新（列"
                               + updateField + "的值 "
                               + String.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // The manager was created on bizDb just before this, so its writes in
                            // the loop run inside the transaction started here.
                            bizDb.BeginTransaction();
                            // There is no length check here. If updateValues is shorter than
                            // codes, updateValues[count] throws IndexOutOfRangeException in the
                            // loop and the whole transaction rolls back. Values past codes.Length
                            // are never read.
                            int count = 0;
                            foreach (string code in codes)
                            {
                                // The first pair is the where condition on the code column and the
                                // second is the column and value to set. Rows sharing a code all
                                // get the same value from this one call.
                                result += tMoneyInChargeMainManager.SetProperty(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // The audit text records the code, the column and the raw value
                                // directly; no GetUpdateLog description is built in this method.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[count]);
                                count++;
                            }
                            // All codes are committed together once the loop completes.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Any failed code, including an index error from a short updateValues,
                            // undoes the updates already made for earlier codes.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// GetProperties 取属性值的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="fieldName">条件列名称</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads the `targetField` values of rows whose `fieldName` matches any entry of
            // `values`. It is a read, so no transaction is opened. The array comes straight from
            // the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + String.Join(",", values)
                + ")，获取列数组：" + targetField);

            // Replaced by the manager's result on success; every failure path throws, so null is
            // never returned from here unless the manager itself returns null.
            string[] result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query runs, so a read attempt is
                    // recorded even when the business query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The manager runs the query on the business connection; this method
                            // passes `fieldName`, `values` and `targetField` through unchanged.
                            result = tMoneyInChargeMainManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            // Logged through the user-centre helper, which is still open at this
                            // point, then rethrown outward.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// GetProperties 取属性值的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="whereParameters">id</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the previous GetProperties, but the condition is a list of column/value
            // pairs rather than one column with a value set. The condition is logged through
            // ConvertUtil.ParametersToString and passed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the business query, so failed reads also leave an audit row.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // No transaction; the manager reads through the business helper opened
                            // just above.
                            result = tMoneyInChargeMainManager.GetProperties(whereParameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 新增对象实体tMoneyInChargeMainEntity
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="entity">tMoneyInChargeMainEntity</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作结果（出错的情况下为出错信息）</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, tMoneyInChargeMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and returns the id string from AddEntity.
            // It sets `statusCode` and `statusMessage` only on success; on failure the exception
            // propagates and the out values are not seen by the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Holds the new id once AddEntity returns; string.Empty is never returned, because
            // every failure throws instead.
            string result = string.Empty;
            // `statusCode` is assigned up front, but `statusMessage` is assigned only inside the
            // try. This compiles because every path that skips it ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // A single insert, so no transaction is begun; the manager reports the
                            // new record's id as a string.
                            result = tMoneyInChargeMainManager.AddEntity(entity);
                            // The text form of StatusCode.OKAdd is both returned to the caller and
                            // passed back in to look up the matching message.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = tMoneyInChargeMainManager.GetStateMessage(statusCode);
                            // The audit entry is written only after a successful insert, and
                            // includes the new id.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (System.Exception ex)
                        {
                            // An insert failure is logged to the user-centre database and
                            // rethrown. Nothing is rolled back here because no transaction was
                            // opened.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新对象实体tMoneyInChargeMainEntity
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="entity">tMoneyInChargeMainEntity</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作结果（出错的情况下为出错信息）</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, tMoneyInChargeMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity without a transaction and returns the manager's count. Like Add,
            // it sets `statusCode` and `statusMessage` only on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so that the description built before the update is still in
            // scope for the audit entry after it.
            string updateLog = string.Empty;

            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The description is taken before UpdateEntity changes the row, so any
                            // comparison it makes is against the stored values.
                            updateLog = tMoneyInChargeMainManager.GetUpdateLog(entity);
                            // Returns whatever count UpdateEntity reports for this entity; it is
                            // not summed with anything else.
                            result = tMoneyInChargeMainManager.UpdateEntity(entity);
                            // The text form of StatusCode.OKUpdate, reused just below to look up
                            // the message text.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = tMoneyInChargeMainManager.GetStateMessage(statusCode);
                            // The audit text combines the entity's Id with the pre-update
                            // description.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (System.Exception ex)
                        {
                            // Logs the failure through userDb and rethrows; with no transaction,
                            // there is nothing to roll back here.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="id">Id</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the delete flag on one row by id and returns the manager's count. It runs
            // without a transaction, since only one call reaches the business database.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged as given, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the business call, so an attempt is
                    // recorded even when SetDeleted then fails.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The manager does the flagging; this method passes `id` through
                            // unchanged.
                            result = tMoneyInChargeMainManager.SetDeleted(id);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除标志，根据条件更改
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the delete flag on rows matching a single column/value pair, by wrapping the
            // pair in a one-element array for the manager's array overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null: ToString on it here throws NullReferenceException
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    // Also calls ToString on parameter.Value, and records the condition before the
                    // business call runs.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The single pair becomes an array of length 1, so the manager
                            // receives the same shape it gets from SetDeletedByCode.
                            result = tMoneyInChargeMainManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除标志，根据条件更改
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the delete flag on rows matching a list of conditions; the list is passed to
            // the manager as is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the whole condition list into the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    // The audit entry repeats the rendered condition list and is written before
                    // the business call.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // No transaction is begun here; the manager call alone decides which
                            // rows are flagged.
                            result = tMoneyInChargeMainManager.SetDeleted(parameters);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 置删除标志，根据编号设置
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="code">code</param>
        /// <returns>int</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the delete flag on rows whose code column equals `code` and returns the
            // manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike SetDeleted01, no audit entry is written before the business call
                    // here.
                    userDb.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // Builds a one-element condition array on the code column, the same
                            // shape SetDeleted02 produces.
                            result = tMoneyInChargeMainManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldCode, code) });
                            // Written only after SetDeleted returns, so a failed delete leaves an
                            // exception log but no audit entry.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量生成
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="entities">tMoneyInChargeMainEntity</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作结果（出错的情况下为出错信息）</param>
        /// <returns>ID</returns>
        public string BatchAdd(BaseUserInfo userInfo, tMoneyInChargeMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in `entities` in one transaction, so any failed insert rolls
            // back all of them. It returns the id of the last inserted entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Stays string.Empty when `entities` is empty, in which case the transaction commits
            // with no inserts and the status is still OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            bizDb.BeginTransaction();
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // A null `entities` throws NullReferenceException here, inside the
                            // try, so it goes through rollback, logging and rethrow.
                            foreach (tMoneyInChargeMainEntity entity in entities)
                            {
                                // Each insert overwrites `result`; with three entities the caller
                                // receives only the third one's id.
                                result = tMoneyInChargeMainManager.AddEntity(entity);

                                // One audit entry per inserted entity, carrying that entity's id.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status values are set before the commit; if CommitTransaction
                            // throws, the caller gets the exception and not these values.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = tMoneyInChargeMainManager.GetStateMessage(statusCode);

                            // Commits all inserts together after the loop.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes every insert made in this batch before logging and
                            // rethrowing.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 通用的修改方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="entities">tMoneyInChargeMainEntity</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作结果（出错的情况下为出错信息）</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, tMoneyInChargeMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in `entities` in one transaction and returns the sum of the
            // manager's counts. A failure on any entity undoes the updates already made.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Stays 0 for an empty array; the empty transaction still commits and the status is
            // OKUpdate.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            bizDb.BeginTransaction();
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // Entities are processed in array order; the same entity listed twice
                            // is updated and audited twice.
                            foreach (tMoneyInChargeMainEntity entity in entities)
                            {

                                // Built before UpdateEntity, so it describes the change against
                                // the stored row.
                                string updateLog = tMoneyInChargeMainManager.GetUpdateLog(entity);
                                // Counts are summed, for example three entities reporting 1, 1 and
                                // 0 give 2.
                                result += tMoneyInChargeMainManager.UpdateEntity(entity);
                                // The audit entry records the entity's Id and its change
                                // description through userDb, outside the bizDb transaction.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set before the commit, so a commit failure leaves the caller with an
                            // exception instead.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = tMoneyInChargeMainManager.GetStateMessage(statusCode);

                            // Every update from this call becomes durable together at this point.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back all updates from this batch.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="ids">对象标识组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the delete flag on all given ids in one manager call inside a transaction, and
            // returns the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null `ids` throws in this String.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    // The audit entry lists every id and is written before the business work
                    // starts, so it exists even if the delete then fails.
                    BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // The manager was built on bizDb before this line; its SetDeleted call
                            // runs inside the transaction begun here.
                            bizDb.BeginTransaction();
                            // The whole array goes to the manager at once rather than one id per
                            // call.
                            result = tMoneyInChargeMainManager.SetDeleted(ids);
                            // Commits the flag changes for all ids together.
                            bizDb.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Restores every row the manager changed in this call.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="codes">对象标识组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves `codes` to row ids first, then sets the delete flag on those ids in a
            // transaction, and returns the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));

            int result = 0;
            // Declared at method scope; it is filled by the code lookup and reused both for the
            // delete and for the audit text.
            string[] ids = null;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that the delete uses.
                            ids = tMoneyInChargeMainManager.GetProperties(tMoneyInChargeMainEntity.FieldCode, codes, tMoneyInChargeMainEntity.FieldId);
                            // The transaction covers only the delete and the commit that follows
                            // it.
                            bizDb.BeginTransaction();
                            // Receives the ids found above; codes that matched no row simply add
                            // nothing to the array.
                            result = tMoneyInChargeMainManager.SetDeleted(ids);
                            // The delete is committed before the audit entry is written.
                            bizDb.CommitTransaction();
                            // The audit text lists the resolved ids, not the codes the caller
                            // passed, and is written only after a successful commit.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (System.Exception ex)
                        {
                            // Reached by failures in the lookup, the delete, the commit or the
                            // audit write.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取数据表的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="fieldName">属性名</param>
        /// <param name="values">属性值列表</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns all columns of the rows whose `fieldName` matches any of `values`, ordered
            // by the sort-code column. This read runs without a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null `values` throws in String.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // Starts as an empty table named after the entity table. It is replaced by the
            // manager's table on success, and every failure throws instead of returning it.
            DataTable dt = new DataTable(tMoneyInChargeMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the business query, so failed reads still leave an audit
                    // entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The sort column is fixed to FieldSortCode in this overload; callers
                            // cannot change it.
                            dt = tMoneyInChargeMainManager.GetDataTable(fieldName, values, tMoneyInChargeMainEntity.FieldSortCode);
                            // Renames whatever table the manager returned to the entity table
                            // name. DataTable serialization fails when TableName is empty, so the
                            // table carries a name when it is sent back.
                            dt.TableName = tMoneyInChargeMainEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }
        /// <summary>
        /// 取数据表的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件项</param>
        /// <param name="sort">排序列</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns a table built from the raw `selectField`, `whereSql` and `sort` text, all
            // passed through to the manager. Any of the three may be left null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null arguments appear as empty text in this log line; the actual defaulting happens
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty `sort` falls back to the sort-code column, so passing "" orders by
            // FieldSortCode. Any other text is used as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMoneyInChargeMainEntity.FieldSortCode;
            }

            // Replaced by the manager's table on success.
            DataTable dt = new DataTable(tMoneyInChargeMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry comes before the query, as in the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // `selectField` and `whereSql` go through untouched, so null or empty
                            // handling is up to the manager.
                            dt = tMoneyInChargeMainManager.GetDataTable(selectField, whereSql, sort);
                            // Forces the entity table name onto the result, as in the other
                            // GetDataTable overloads.
                            dt.TableName = tMoneyInChargeMainEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }


        /// <summary>
        /// 取数据表的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="parameters">属性名</param>
        /// <param name="selectField">选择列</param>
        /// <param name="sort">排序列</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the previous overload, but the filter is a list of column/value pairs rather
            // than a raw where string. A missing `sort` again defaults to FieldSortCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Null or empty `sort` becomes FieldSortCode before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMoneyInChargeMainEntity.FieldSortCode;
            }

            // Replaced by the manager's result on success.
            DataTable dt = new DataTable(tMoneyInChargeMainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The manager takes `selectField` first and `parameters` second, the
                            // reverse of this method's own parameter order.
                            dt = tMoneyInChargeMainManager.GetDataTable(selectField, parameters, sort);
                            // The result is renamed to the entity table name before it is
                            // returned.
                            dt.TableName = tMoneyInChargeMainEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 取分页数据表的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序条件字段</param>
        /// <param name="pageIndex">页序号(1开始)</param>
        /// <param name="pageSize">页记录数</param>
        /// <param name="selectField">选择列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows plus the total row count. It calls DbLogic directly with
            // the table name and id column rather than going through tMoneyInChargeMainManager.
            // `sort` is passed as given; unlike GetDataTable02 and 03, there is no FieldSortCode
            // default here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the page number as passed; per the parameter documentation, pageIndex counts
            // from 1.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Replaced by the page that DbLogic returns.
            DataTable dt = new DataTable(tMoneyInChargeMainEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the page query, so failed page reads still appear in the
                    // audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // `recordCount` is assigned only through this call's out argument.
                            // Every path that skips this line throws, which is why the method
                            // compiles without a default value. FieldId is handed to DbLogic as
                            // the table's key column.
                            dt = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tMoneyInChargeMainEntity.TableName, tMoneyInChargeMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Gives the returned page the entity table name, like the other
                            // DataTable methods.
                            dt.TableName = tMoneyInChargeMainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 取对象实体的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="id">对象的标识</param>
        /// <returns></returns>
        public tMoneyInChargeMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by id through the manager and returns it as the manager supplies
            // it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null only if the manager itself returns null; every failure throws.
            tMoneyInChargeMainEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the lookup, so a failed lookup still leaves an audit entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The id string is passed to the manager unchanged.
                            entity = tMoneyInChargeMainManager.GetEntity(id);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        /// <summary>
        /// 按编号取对象实体
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="code">code</param>
        /// <returns></returns>
        public tMoneyInChargeMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads an entity by its code column through the manager and returns what the manager
            // supplies.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tMoneyInChargeMainEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Written before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // Which row is returned when several share a code is decided by the
                            // manager.
                            entity = tMoneyInChargeMainManager.GetEntityByCode(code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="code">code</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the id of the row whose code column equals `code`, as a single string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Replaced by the manager's value on success; failures throw rather than return
            // string.Empty.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // Condition is the code column equal to `code`; the target column is
                            // the id.
                            result = tMoneyInChargeMainManager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldCode, code), tMoneyInChargeMainEntity.FieldId);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="code">code</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the name column of the row whose code column equals `code`.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Replaced by the value GetProperty returns on success; failures throw instead.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // Condition on the code column, target the name column.
                            result = tMoneyInChargeMainManager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldCode, code), tMoneyInChargeMainEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Returns the name column of the row with the given `Id`.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Replaced by the value GetProperty returns on success; failures throw instead.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // Condition on the id column, target the name column.
                            result = tMoneyInChargeMainManager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldId, Id), tMoneyInChargeMainEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="id">id</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Returns any one column, named by `targetField`, of the row with the given id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Replaced by the manager's value on success; failures throw instead.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the read, so failed reads are audited too.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The id is wrapped as a single condition pair on FieldId;
                            // `targetField` is passed through unchanged.
                            result = tMoneyInChargeMainManager.GetProperty(new KeyValuePair<string, object>(tMoneyInChargeMainEntity.FieldId, id), targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="parameter">id</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Returns the `targetField` column of the row matching one column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null: ToString here throws NullReferenceException before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Replaced by the manager's value on success; failures throw instead.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The pair is passed to the manager as given.
                            result = tMoneyInChargeMainManager.GetProperty(parameter, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Returns the `targetField` column of the row matching a list of column/value
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered by ConvertUtil.ParametersToString for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Replaced by the manager's value on success; failures throw instead.
            string result = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Recorded before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(dbHelperBusiness, userInfo);
                            // The condition list is passed to the manager as given.
                            result = tMoneyInChargeMainManager.GetProperty(parameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// SetProperty 设置属性的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="id">属性名</param>
        /// <param name="parameters">属性值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Applies a list of column/value updates to one row by id and returns the manager's
            // count. A single call reaches the business database, so no transaction is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The updates are rendered for the log line before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // Built before the write so the description reflects the row's stored
                            // values.
                            string updateLog = tMoneyInChargeMainManager.GetUpdateLog(id, parameters);
                            result = tMoneyInChargeMainManager.SetProperty(id, parameters);     // 设置数据库中的值
                            // The audit entry is written only after a successful write and records
                            // the id with the pre-write description.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (System.Exception ex)
                        {
                            // Logs through userDb and rethrows; there is no transaction to roll
                            // back here.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// SetProperty 设置属性的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="whereParameter">whereParameter</param>
        /// <param name="parameters">属性值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds one row id from a single column/value condition, then applies the list of
            // updates to that id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the updates are rendered by ConvertUtil.ParametersToString
            // for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // GetProperty yields one string, so this overload updates at most the
                            // one id it returns, even when the condition could match more rows.
                            string id = tMoneyInChargeMainManager.GetProperty(whereParameter, tMoneyInChargeMainEntity.FieldId);
                            // Built for the resolved id before the write.
                            string updateLog = tMoneyInChargeMainManager.GetUpdateLog(id, parameters);
                            // The count comes from this single call and is not summed.
                            result = tMoneyInChargeMainManager.SetProperty(id, parameters);
                            // The audit entry records the resolved id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        ///  SetProperty 设置属性的方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="whereParameters">whereParameter</param>
        /// <param name="parameters">属性值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Finds every row id matching a list of conditions and applies the same list of
            // updates to each. It returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both lists are rendered for the log line before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // Every matching id is returned, so the loop below may touch many
                            // rows.
                            string[] ids = tMoneyInChargeMainManager.GetProperties(whereParameters, tMoneyInChargeMainEntity.FieldId);
                            // Unlike SetProperty04 and SetProperty05, this overload begins no
                            // transaction around the loop.
                            foreach (string id in ids)
                            {
                                // The description is built per id before that id is written.
                                string updateLog = tMoneyInChargeMainManager.GetUpdateLog(id, parameters);
                                // Counts add up across ids, for example 1 + 1 = 2 for two matched
                                // rows.
                                result += tMoneyInChargeMainManager.SetProperty(id, parameters);
                                // One audit entry per updated id.
                                BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // With no transaction and no rollback, control goes straight to
                            // logging and rethrow.
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        #region 其他数据库

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="entity">Entity</param>
        /// <param name="statusCode">状态码</param>
        /// <returns></returns>
        public string SaveNew(BaseUserInfo userInfo, tMoneyInChargeMainEntity entity, List<tMoneyInChargeDetailEntity> tMoneyInChargeDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Saves a new main record and its detail rows in one transaction. It assigns the main
            // record a generated Code, inserts it, then inserts each detail pointing at the new
            // main id, and returns that id. Unlike the other methods, it starts no debug timer and
            // writes no LogUtil line.
            string result = string.Empty;
            // `statusMessage` is assigned only after the commit; every other path ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            // Begun before the code is generated, so code generation, the main
                            // insert and every detail insert all run inside this transaction.
                            bizDb.BeginTransaction();
                            //生成自增加编号
                            int maxCode = Common.GetValidMaxCode(bizDb, "t_MoneyInChargeMain", "Code");
                            // Overwrites any Code the caller set with the number from
                            // GetValidMaxCode, as text; a value of 105 becomes "105".
                            entity.Code = maxCode.ToString();
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // AddEntity returns the new main record's id as a string, which every
                            // detail row then references.
                            result = tMoneyInChargeMainManager.AddEntity(entity);
                            // A null detail list throws NullReferenceException inside the try,
                            // rolling back the main insert as well.
                            foreach (tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity in tMoneyInChargeDetailEntityLst)
                            {
                                // The id string is converted to int for the detail's MainID, so an
                                // id of "42" sets each detail's MainID to 42.
                                tMoneyInChargeDetailEntity.MainID = ConvertUtil.ToInt32(result);
                                // A fresh detail manager is built on the same bizDb each pass, so
                                // each detail insert joins the open transaction.
                                tMoneyInChargeDetailManager tMoneyInChargeDetailManager = new tMoneyInChargeDetailManager(bizDb, userInfo);
                                // The return value of the detail insert is not used.
                                tMoneyInChargeDetailManager.AddEntity(tMoneyInChargeDetailEntity);
                            }
                            // Commits the main record and all details together; a failure on any
                            // detail also undoes the main insert.
                            bizDb.CommitTransaction();
                            // Status values are set only after a successful commit.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = tMoneyInChargeMainManager.GetStateMessage(statusCode);
                            // The audit entry records the new main id and is written through
                            // userDb after the commit.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (System.Exception ex)
                        {
                            // Undoes the main insert and any detail inserts already made in this
                            // call.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            // The new main id, or an exception if anything failed.
            return result;
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="userInfo">当前操作用户的安全上下文信息</param>
        /// <param name="entity">Entity</param>
        /// <param name="statusCode">状态码</param>
        /// <returns></returns>
        public string SaveNew2(BaseUserInfo userInfo, tMoneyInChargeMainEntity entity, List<tMoneyInChargeDetailEntity> tMoneyInChargeDetailEntityLst, out string statusCode, out string statusMessage)
        {
            // Replaces the detail rows of an existing main record in one transaction. It deletes
            // every detail whose MainID equals entity.Id, updates the main record, then inserts
            // the given details under entity.Id. Like SaveNew, it starts no debug timer and writes
            // no LogUtil line.
            string result = string.Empty;
            // `result` is never assigned after this point, so the method returns string.Empty on
            // success.
            statusCode = string.Empty;
            using (IDbHelper userDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userDb.Open(this.UserCenterDbConnection);
                    using (IDbHelper bizDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bizDb.Open(this.BusinessDbConnection);
                            // The detail delete, the main update and the detail inserts all run
                            // inside this transaction, so a failure restores the old detail rows.
                            bizDb.BeginTransaction();
                            // Removes all existing detail rows of this main record before the new
                            // list is written; an empty list therefore leaves the record with no
                            // details.
                            bizDb.ExecuteNonQuery("delete from t_MoneyInChargeDetail where MainID =" + entity.Id.ToString());
                            // Built on bizDb, so the Update below joins the open transaction.
                            tMoneyInChargeMainManager tMoneyInChargeMainManager = new tMoneyInChargeMainManager(bizDb, userInfo);
                            // Calls Update rather than UpdateEntity, and does not use its return
                            // value.
                            tMoneyInChargeMainManager.Update(entity);
                            // A null detail list throws NullReferenceException inside the try,
                            // rolling back the delete and the update.
                            foreach (tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity in tMoneyInChargeDetailEntityLst)
                            {
                                // Any MainID already set on an incoming detail is overwritten;
                                // with entity.Id 42, every detail gets MainID 42.
                                tMoneyInChargeDetailEntity.MainID = entity.Id;
                                // A new detail manager on the same bizDb for each pass, so the
                                // insert joins the transaction.
                                tMoneyInChargeDetailManager tMoneyInChargeDetailManager = new tMoneyInChargeDetailManager(bizDb, userInfo);
                                tMoneyInChargeDetailManager.AddEntity(tMoneyInChargeDetailEntity);
                            }
                            // Makes the delete, the update and the inserts durable together.
                            bizDb.CommitTransaction();
                            // Reports OKUpdate, not OKAdd, and derives the message text from it.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = tMoneyInChargeMainManager.GetStateMessage(statusCode);
                            // Because `result` was never assigned, the Id text in this audit entry
                            // is empty.
                            BaseLogManager.Instance.Add(userDb, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (System.Exception ex)
                        {
                            // Restores the deleted details and undoes the main update and any new
                            // detail inserts.
                            bizDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bizDb.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    BaseExceptionManager.LogException(userDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userDb.Close();
                }
            }
            // string.Empty on success; failures throw instead.
            return result;
        }
        #endregion
    }
}
