/*
 * Serves one table's rows to remote callers. It reads whole tables, paged tables, single entities
 * and single or multiple column values, and it writes column values, whole entities and delete
 * flags, one row at a time or in batches. Every public method follows the same shape: start a
 * debug timer, write a text log line, open a helper on the user-center database, then open a
 * second helper on the business database. The work itself goes to a tQuanYuTongSheetDetailManager
 * built on the business helper, or to DbLogic for paging; afterwards both helpers are closed and
 * the timer stopped. The user-center helper only carries audit entries and exception logs, while
 * all table data moves through the business helper. Batch writes wrap their loop in a transaction
 * on the business helper, committed after the last row and rolled back in the inner catch.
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
    /// tQuanYuTongSheetDetailService
    /// 服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tQuanYuTongSheetDetailService : MarshalByRefObject, ItQuanYuTongSheetDetailService, ItQuanYuTongSheetDetailServiceAuto
    {
        #region 属性

        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tQuanYuTongSheetDetail";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region 默认构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public tQuanYuTongSheetDetailService()
        {
            
        }
        #endregion

        #region 查询

        #region 获取数据表01
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件字段的值</param>
        /// <returns>
        /// 数据表
        /// </returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The token returned here is handed back to EndDebug at the bottom. Every failure path
            // rethrows, so EndDebug is reached only when the call succeeds and failed calls leave
            // the timer unclosed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The text log line is built before any connection exists and dereferences
            // userInfo.RealName and joins values. A null userInfo or a null values array therefore
            // fails here, with nothing opened yet. For fieldName "Code" and values {"A1","A2"} the
            // logged condition reads Code in (A1,A2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // A placeholder named after the entity table. On success the manager's table replaces
            // it. On failure it is never returned, because the exception is rethrown.
            DataTable returnDataTable = new DataTable(tQuanYuTongSheetDetailEntity.TableName);

            // The outer helper is created for the user-center database type and is used only for
            // the audit entry and for exception logging. The using block disposes it after the
            // finally below has already called Close.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // This outer try covers the opening of the user-center connection, the audit write
                // and everything on the business side. Any exception from the inner catch arrives
                // here a second time.
                try
                {
                    // Opened before the business connection so that the audit entry, and any
                    // exception raised later on the business side, can be written through it.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Read methods write their audit entry before the query runs. An entry
                        // therefore exists even when the query then fails, and it records only the
                        // operation, not its conditions.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                        // The second helper is created for the business database type, which is
                        // configured separately from the user-center type. The manager and all
                        // reads of this table go through it.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try wraps only the business work. Its catch can still log
                            // through the user-center helper, because that connection is already
                            // open at this point.
                            try
                            {
                                // If this Open throws, the inner catch logs the exception through
                                // the open user-center helper. The inner finally still calls Close
                                // on this helper, and the exception then travels outward.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // The manager is bound to the business helper and to the
                                    // calling user. It is created for this one call and not kept
                                    // on the service instance, so no state carries over between
                                    // requests.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The sort argument is fixed to the entity's sort-code field,
                                    // so this overload offers no caller-chosen ordering. Rows come
                                    // back when their fieldName column matches any entry of
                                    // values.
                                    returnDataTable = manager.GetDataTable(fieldName, values, tQuanYuTongSheetDetailEntity.FieldSortCode);
                                    // The name is reset after the call so the returned table
                                    // carries the entity table name whatever name the manager gave
                                    // it. Callers that look the table up by name, or serialize it,
                                    // get a stable name.
                                    returnDataTable.TableName = tQuanYuTongSheetDetailEntity.TableName;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logs the failure through the user-center helper and rethrows it.
                                // The outer catch then receives the same exception and logs it a
                                // second time before it reaches the caller.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrowing here skips the rest of the method, including the
                                // EndDebug call, and lets the outer handler see the same exception
                                // object.
                                throw ex;
                            }
                            finally
                            {
                                // Closes the business connection on success and on failure alike.
                                // It runs before the outer finally, so the two connections are
                                // released in the reverse of the order they were opened.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection and from the audit
                    // write, as well as business-side exceptions already logged by the inner
                    // catch. Each is logged through helper and rethrown.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // The exception leaves the method here, so a caller of this service always
                    // receives the failure rather than an empty table.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path, including the case where
                    // its own Open failed.
                    helper.Close();
                }
            }
            // Stops the debug timer started on entry. Only reached when neither connection's work
            // threw.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's table, renamed to the entity table name above.
            return returnDataTable;
        }
        #endregion

        #region 获取数据表02
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // All three optional arguments reach the manager. A null selectField or whereSql is
            // passed on as null, so its meaning is left to the manager; only sort is given a
            // default here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // whereSql is written into the log exactly as received. A null selectField, whereSql
            // or sort shows up as nothing, because C# string concatenation treats null as empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // Null and empty sort both fall back to the sort-code field, so an empty sort string
            // never reaches the manager. For example, sort "" becomes FieldSortCode, while sort
            // "Id DESC" is passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tQuanYuTongSheetDetailEntity.FieldSortCode;
            }

            // Placeholder table, replaced by the manager's result on success and never returned on
            // failure.
            DataTable returnDataTable = new DataTable(tQuanYuTongSheetDetailEntity.TableName);

            // The same two-connection layout as the first overload: user-center helper for
            // logging, business helper for data.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the audit entry and later exceptions can be recorded.
                    helper.Open(UserCenterDbConnection);
                    {
                        // The audit label names this overload, so the three table reads can be
                        // told apart in the audit log.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                        // The business helper is separate from the logging helper and may point at
                        // a different database type.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // A failure to open the business connection is logged by the inner
                                // catch through the already-open user-center connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // A fresh manager per call, bound to the business helper and
                                    // the user.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The raw condition string and the resolved sort go to the
                                    // manager unchanged, together with the optional field list.
                                    returnDataTable = manager.GetDataTable(selectField, whereSql, sort);
                                    // Renamed so the caller gets the entity table name regardless
                                    // of what the manager set.
                                    returnDataTable.TableName = tQuanYuTongSheetDetailEntity.TableName;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logged once here and again by the outer catch as the exception
                                // travels outward.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown so the outer handler and the caller see the failure.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed first, before the outer finally
                                // closes the user-center connection.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures on the user-center side as well as business failures passed
                    // up from the inner catch.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // Propagates the exception to the service caller.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed on every path.
                    helper.Close();
                }
            }

            // Timer stop, reached only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the renamed table produced by the manager.
            return returnDataTable;
        }
        #endregion

        #region 获取数据表03
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// 
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="sort">排序</param>
        /// 
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Takes its conditions as key/value pairs instead of a raw where string. The pair list
            // comes before the optional selectField and sort, unlike the second overload, where
            // selectField is first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // ParametersToString renders the pairs only for the text log. The manager receives the
            // original list untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // The same fallback as the second overload: a null or empty sort becomes the sort-code
            // field.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tQuanYuTongSheetDetailEntity.FieldSortCode;
            }

            // Placeholder, replaced on success.
            DataTable returnDataTable = new DataTable(tQuanYuTongSheetDetailEntity.TableName);

            // User-center helper, used for the audit entry and exception logging.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the later logging has a live connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // The audit entry precedes the query, as in every read method here.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                        // Business-database helper that carries the actual query.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            try
                            {
                                // An Open failure here is logged by the inner catch and rethrown.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // A per-call manager bound to the business helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // How the pairs combine into a condition, and how their values
                                    // are bound, is decided inside the manager. This method only
                                    // forwards the list, the field list and the resolved sort.
                                    returnDataTable = manager.GetDataTable(selectField, parameters, sort);
                                    // Table name reset to the entity table name for the caller.
                                    returnDataTable.TableName = tQuanYuTongSheetDetailEntity.TableName;
                                }
                            }
                            catch (Exception ex)
                            {
                                // First of two logging points for the same exception.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow passes the failure outward.
                                throw ex;
                            }
                            finally
                            {
                                // Closes the business connection whether or not the query
                                // succeeded.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second logging point, also covering user-center failures.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // The failure reaches the caller.
                    throw ex;
                }
                finally
                {
                    // Always closes the user-center connection.
                    helper.Close();
                }
            }

            // Timer stop on success only.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the condition-filtered table.
            return returnDataTable;
        }
        #endregion

        #region 获取分页数据表01
        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">是否分组查询</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging goes through DbLogic directly instead of the manager. sort is not defaulted
            // here, unlike the two preceding overloads, so a null or empty sort reaches DbLogic
            // exactly as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The log records selectField, whereSql, sort and pageIndex, but not pageSize or
            // group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Placeholder table; the DbLogic result replaces it.
            DataTable returnDataTable = new DataTable(tQuanYuTongSheetDetailEntity.TableName);

            // The user-center helper opens first, as in the other methods.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers both connections.
                try
                {
                    // User-center connection for the audit and error logs.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry written before the page query runs.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                        // Business helper on which DbLogic runs the paged query.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try around the page query.
                            try
                            {
                                // Business connection opened; a failure here is logged by the
                                // inner catch.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // recordCount is assigned only by this call. The compiler
                                    // still accepts the method, because every path that skips this
                                    // line ends in a throw. Table name, Id key column, sort,
                                    // pageIndex, pageSize, field list, condition and group all go
                                    // to DbLogic unchanged.
                                    returnDataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tQuanYuTongSheetDetailEntity.TableName, tQuanYuTongSheetDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                                    // The name is reset after DbLogic returns so paged results
                                    // carry the same table name as the other reads.
                                    returnDataTable.TableName = tQuanYuTongSheetDetailEntity.TableName;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The page query failure is logged once here.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown to the outer handler.
                                throw ex;
                            }
                            finally
                            {
                                // The business connection is released on every path.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer log of the same or a user-center failure.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // Rethrown to the caller; recordCount is never observed on this path.
                    throw ex;
                }
                finally
                {
                    // The user-center connection is released.
                    helper.Close();
                }
            }

            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns one page of rows; the total count travels back through recordCount.
            return returnDataTable;
        }

        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体01
        /// </summary>
        /// 
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">参数Id</param>
        /// 
        /// <returns>
        /// 返回实体
        /// </returns>
        public tQuanYuTongSheetDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Looks up a single entity by its Id through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The Id is written into the text log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // The local reuses the entity type's name. It stays null until the manager's result is
            // assigned, and the method returns whatever the manager yields without checking it.
            tQuanYuTongSheetDetailEntity tQuanYuTongSheetDetailEntity = null;

            // The user-center helper handles logging only.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers the whole lookup.
                try
                {
                    // Opened before the business connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry written ahead of the lookup.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                        // Business helper on which the entity is read.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try around the lookup.
                            try
                            {
                                // Business connection open; a failure here is logged and rethrown.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager bound to the business helper and the user.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The result is passed back as is, so a caller must cope with
                                    // whatever the manager returns for an Id that matches no row.
                                    tQuanYuTongSheetDetailEntity = manager.GetEntity(id);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logged here and again by the outer catch.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Propagates to the outer handler.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed on every path.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs outer-level or propagated failures.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // The caller receives the exception instead of a null entity.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }

            // Timer stop on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's entity, or its empty result.
            return tQuanYuTongSheetDetailEntity;
        }
        #endregion

        #region 根据编号获取实体
        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">代码</param>
        /// <returns>返回实体</returns>
        public tQuanYuTongSheetDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetEntity, but the lookup key is the code value instead of the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The code appears in the text log before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Starts as null and keeps the manager's result, unchecked.
            tQuanYuTongSheetDetailEntity tQuanYuTongSheetDetailEntity = null;

            // Logging helper on the user-center database.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try around both connections.
                try
                {
                    // Opened first for the audit write.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry written before the code lookup.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                        // Business helper used for the lookup.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try for the lookup.
                            try
                            {
                                // Business connection open.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The manager's code-based lookup decides which row is
                                    // returned when codes repeat.
                                    tQuanYuTongSheetDetailEntity = manager.GetEntityByCode(code);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First logging point.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow outward.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second logging point.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // The failure reaches the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }

            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the entity looked up by code.
            return tQuanYuTongSheetDetailEntity;
        }
        #endregion

        #region 根据Code获取Id
        /// <summary>
        /// 根据Code获取Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">Code</param>
        /// <returns>string</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads a single column value through the manager's GetProperty, using Code as the
            // condition column and Id as the target.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Logs the code being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value. The compiler accepts the return at the end because the
            // only paths that skip the assignment end in a throw; adding a catch that swallows the
            // exception would force an initial value here.
            string returnValue;
            // User-center helper for logging.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection opened first.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry written before the lookup.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                        // Business helper for the lookup.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection opened.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Builds a single Code = code condition and reads the Id
                                    // column. For code "A01" the result is the Id text of the row
                                    // whose Code is A01, in whatever form the manager's
                                    // GetProperty returns it.
                                    returnValue = manager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetDetailEntity.FieldCode, code), tQuanYuTongSheetDetailEntity.FieldId);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logged once here.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown outward.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged again at the outer level.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // Propagated to the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }

            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The resolved Id string is returned.
            return returnValue;
        }
        #endregion

        #region 根据编号获取名称
        /// <summary>
        /// 根据Code获取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">Code</param>
        /// <returns>string</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // The same single-column lookup as GetIdByCode, with the Name column as the target.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Logs the code and the target.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Left unassigned until the manager returns; the throwing catch blocks satisfy
            // definite assignment.
            string returnValue;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection first.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection opened.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Condition Code = code, target column Name. Only the
                                    // condition value differs from the Id lookup above.
                                    returnValue = manager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetDetailEntity.FieldCode, code), tQuanYuTongSheetDetailEntity.FieldName);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First logging point.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown outward.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second logging point.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }

            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the Name value.
            return returnValue;
        }
        #endregion

        #region 根据Id获取Name
        /// <summary>
        /// 根据Id获取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>string</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads the Name column for one row keyed by Id. The parameter is spelled Id with a
            // capital, as in the log text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Logs the Id and the target.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Assigned only on the success path.
            string returnValue;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Condition column Id, target column Name. This is the
                                    // Id-keyed counterpart of GetNameByCode.
                                    returnValue = manager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetDetailEntity.FieldId, Id), tQuanYuTongSheetDetailEntity.FieldName);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logged here first.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged at the outer level.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the Name value.
            return returnValue;
        }
        #endregion

        #region 获取属性
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generalizes GetNameById to any column: the row is keyed by Id, and targetField names
            // the column to read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // targetField is a plain column name, logged and passed on as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Assigned only when the manager returns.
            string returnValue;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Condition Id = id, target targetField. For example, id "7"
                                    // with targetField "Name" behaves like GetNameById for "7".
                                    returnValue = manager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetDetailEntity.FieldId, id), targetField);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }

            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the requested column value.
            return returnValue;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Like the Id-keyed overload, but the caller supplies the condition column and value
            // as one pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // KeyValuePair is a struct, so parameter itself cannot be null, but a null Value makes
            // this ToString call throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Assigned only on success.
            string returnValue;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The pair is forwarded unchanged; which row is read when
                                    // several match is up to the manager.
                                    returnValue = manager.GetProperty(parameter, targetField);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the column value.
            return returnValue;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column value under several conditions given as a list of pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // ParametersToString is used only for the log text; the list itself reaches the
            // manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Assigned on the success path only.
            string returnValue;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The list and the target column are passed on; how the
                                    // conditions are combined is the manager's choice.
                                    returnValue = manager.GetProperty(parameters, targetField);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the column value.
            return returnValue;
        }
        #endregion

        #region 设置属性
        #region 根据Id设置属性
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键ID</param>
        /// <param name="parameters">修改的属性条件</param>
        /// <returns>int</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Write methods place the audit entry differently from the reads: it is written after
            // the manager's write returns and carries a description of the change. A write that
            // throws therefore leaves no audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The Id and the pairs to set are logged before anything is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Holds the manager's affected-row count; stays 0 only if the call throws, and then it
            // is never returned.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection opened; no audit entry is written yet.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper that carries the update.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection opened. No transaction is begun, so the
                                // update is a single call on this connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Built before SetProperty, so whatever it reads from the row
                                    // is read before the update is applied. Moving it after the
                                    // write would describe the row in its already-updated state.
                                    string updateLogMessage = manager.GetUpdateLog(id, parameters);

                                    // The count returned by the manager becomes the method's
                                    // result.
                                    returnValue = manager.SetProperty(id, parameters);

                                    // The audit entry carries the Id and the change description
                                    // and is written through the user-center connection.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLogMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log of a failed update.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for this Id.
            return returnValue;
        }
        #endregion

        #region 根据条件设置属性
        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">修改的属性条件</param>
        /// <returns>int</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves a single Id from one condition pair, then updates that row by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Both the condition and the new values are rendered with ParametersToString, for the
            // log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Holds the count from the single update.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try, with no transaction.
                            try
                            {
                                // Business connection opened.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // GetProperty returns one string, so only one Id comes out of
                                    // the condition, and the update below applies to that Id
                                    // alone. For example, whereParameter (Code, "A01") yields the
                                    // Id of a row with Code A01.
                                    string id = manager.GetProperty(whereParameter, tQuanYuTongSheetDetailEntity.FieldId);
                                    // The change description is built before the write, as in the
                                    // Id overload.
                                    string updateLogMessage = manager.GetUpdateLog(id, parameters);
                                    // Updates by the resolved Id; the count becomes the result.
                                    returnValue = manager.SetProperty(id, parameters);

                                    // Audited after the write with the resolved Id.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLogMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count for the one resolved row.
            return returnValue;
        }
        #endregion

        #region 根据多个条件设置属性
        /// <summary>
        /// 根据多个条件设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">多个条件</param>
        /// <param name="parameters">修改参数</param>
        /// <returns>int</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Finds every Id that matches a list of conditions, then updates each row separately
            // with the same values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Conditions and new values are logged together.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Counts are summed here across all rows.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try. Unlike the two overloads that take a name and a value
                            // array, no BeginTransaction is called here, so each SetProperty call
                            // stands on its own.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // All matching Ids are collected before any row is touched, so
                                    // rows changed by the loop cannot alter which Ids are visited.
                                    string[] ids = manager.GetProperties(whereParameters, tQuanYuTongSheetDetailEntity.FieldId);

                                    // When no Ids match, the loop does not run: the method returns
                                    // 0 and writes no audit entries.
                                    foreach (string id in ids)
                                    {
                                        // A change description is built for each row just before
                                        // that row's update.
                                        string updateLogMessage = manager.GetUpdateLog(id, parameters);
                                        // Counts accumulate: three Ids that each return 1 give a
                                        // result of 3.
                                        returnValue += manager.SetProperty(id, parameters);

                                        // One audit entry per updated row, each carrying its own
                                        // Id.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLogMessage);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return returnValue;
        }
        #endregion

        #region 根据代码批量设置属性
        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">修改参数</param>
        /// <returns>int</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column pair on every row whose name column matches any of values, inside a
            // single business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // string.Join over the object array renders each value with its string form, for the
            // log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Summed across rows.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try, whose catch rolls the transaction back.
                            try
                            {
                                // Business connection opened.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Begun before the Id lookup, so the lookup and every update
                                    // run inside the same transaction on the business connection.
                                    businessDbHelper.BeginTransaction();
                                    // The manager is created after BeginTransaction and works on
                                    // the same helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // Ids of rows whose name column is in values. An empty result
                                    // means no updates and a result of 0.
                                    string[] ids = manager.GetProperties(name, values, tQuanYuTongSheetDetailEntity.FieldId);

                                    // Each row is updated individually by Id.
                                    foreach (string id in ids)
                                    {
                                        // The single-pair change description is built before that
                                        // row's write.
                                        string updateLogMessage = manager.GetUpdateLog(id, parameter);
                                        // Counts add up across rows.
                                        returnValue += manager.SetProperty(id, parameter);

                                        // Per-row audit entries go through the user-center helper,
                                        // which takes no part in the transaction begun on
                                        // businessDbHelper.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLogMessage);
                                    }

                                    // Commits only after every row has been updated; any exception
                                    // in the loop skips this and lands in the rollback below.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Undoes the business writes made so far in this call. Audit
                                // entries already written through helper are outside this
                                // transaction.
                                businessDbHelper.RollbackTransaction();
                                // Logs after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown to the outer handler.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed after commit or rollback.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count of the committed updates.
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">修改参数</param>
        /// <returns>int</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload but sets a list of pairs per row. It also accepts the Id
            // column itself as the name, which skips the lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Values and pairs are logged before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Summed over rows.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection opened.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Transaction begun before the lookup and the updates.
                                    businessDbHelper.BeginTransaction();
                                    // Manager on the transactional helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Filled by one of the two branches below.
                                    string[] ids = null;
                                    // The name is lowercased before comparing, so "Id", "ID" and
                                    // "id" all take the direct branch; any other column name goes
                                    // through a lookup.
                                    if (name.ToLower() != "id")
                                    {
                                        // Resolves Ids from values in the named column.
                                        ids = manager.GetProperties(name, values, tQuanYuTongSheetDetailEntity.FieldId);
                                    }
                                    else
                                    {
                                        // Uses the values as Ids directly, converting each with
                                        // ToString and keeping null as null. For values {5, "A7",
                                        // null} this gives {"5", "A7", null}.
                                        ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                                    }
                                    // Each Id, resolved or given, is updated in turn.
                                    foreach (string id in ids)
                                    {
                                        // Description built before that row's write.
                                        string updateLogMessage = manager.GetUpdateLog(id, parameters);
                                        // Counts accumulate across rows.
                                        returnValue += manager.SetProperty(id, parameters);

                                        // One audit entry per row, outside the business
                                        // transaction.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLogMessage);
                                    }

                                    // Commit after all rows have been updated.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of all updates in this call.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return returnValue;
        }
        #endregion

        #region SetBatchProperties
        /// <summary>
        /// 批量更新数据：条件（ids  in ("1","2","3") 对应更新（列updateField的值 "4","5","6"）
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">匹配更新列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新数据表</param>
        /// <returns>int</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position. ids {"1","2","3"} with updateValues
            // {"4","5","6"} sets updateField to 4 on row 1, 5 on row 2 and 6 on row 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Both arrays are joined into the log, so either being null fails here before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Summed over rows.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // This method writes a start entry before any update, as well as one entry
                        // per row inside the loop.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Manager on the business helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // The lengths are compared before the transaction begins and
                                    // before any write, so mismatched arrays change no rows. For
                                    // example, 3 ids with 2 values throw here.
                                    if (ids.Length != updateValues.Length)
                                    {
                                        // The message states that the source key array and the
                                        // update value array differ in count.
                                        Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                        // Logged once here, then again as the exception passes
                                        // through the inner and outer catch blocks.
                                        BaseExceptionManager.LogException(helper, userInfo, ex);
                                        // Thrown inside the inner try, so it travels through the
                                        // inner catch and the outer catch on its way to the
                                        // caller.
                                        throw ex;
                                    }

                                    // The transaction starts only after the arrays are known to
                                    // match.
                                    businessDbHelper.BeginTransaction();

                                    // The counter indexes updateValues in step with the foreach
                                    // over ids.
                                    int i = 0;
                                    foreach (string id in ids)
                                    {
                                        // A single pair for this row, with the value taken at the
                                        // same position.
                                        string updateLogMessage = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                        // The same pair is applied by Id; the counts add up.
                                        returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                        // Per-row audit entry holding the change description.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLogMessage);

                                        // Advances to the next value for the next Id.
                                        i++;
                                    }

                                    // Commit after every pair has been applied.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of every update in this call.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return returnValue;
        }
        #endregion

        #region SetBatchPropertiesByCode
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">代码数组</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值数组</param>
        /// <returns>int</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Positional pairing like SetBatchProperties, but rows are matched by code, and the
            // manager updates by code directly without resolving Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // codes and updateValues are both joined into the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Summed over codes.
            int returnValue = 0;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection. No start entry is written, unlike
                    // SetBatchProperties.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // The manager is created before the transaction begins; both
                                    // use the same business helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // Transaction around all updates by code.
                                    businessDbHelper.BeginTransaction();


                                    // Indexes updateValues in step with codes.
                                    int i = 0;
                                    // One update per code, in array order.
                                    foreach (string code in codes)
                                    {
                                        // The condition pair (Code, code) and the update pair go
                                        // straight to the manager, with no change description
                                        // built. The count from each call is added, so a code
                                        // matching several rows can add more than 1.
                                        returnValue += manager.SetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                        // The audit entry records the code, the field and the new
                                        // value instead of a computed change description.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                        // Advances to the next value.
                                        i++;
                                    }

                                    // Commit after every code has been processed.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of all updates by code.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return returnValue;
        }
        #endregion

        #endregion

        #endregion

        #region 属性

        #region 获取数组属性
        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">需取属性的字段名</param>
        /// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row whose fieldName column is in values, returning the
            // values as an array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The condition is logged in "field in (a,b)" form, together with the target column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Despite its name, this holds the string array of column values.
            string[] returnDataTable;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // For example, fieldName Code, values {"A1","A2"} and
                                    // targetField Id return the Ids of the rows with those codes,
                                    // in the manager's order.
                                    returnDataTable = manager.GetProperties(fieldName, values, targetField);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the array of column values.
            return returnDataTable;
        }

        /// <summary>
        /// 取列值数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">需取属性字段名</param>
        /// <returns>string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // The same as the previous overload, but the rows are chosen by a list of condition
            // pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The pairs are rendered for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Holds the string array of results.
            string[] returnDataTable;
            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audit entry before the read.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The list of conditions and the target column go to the
                                    // manager unchanged.
                                    returnDataTable = manager.GetProperties(whereParameters, targetField);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the column values.
            return returnDataTable;
        }
        #endregion
        #endregion

        #region 实体事务操作

        #region 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>string</returns>
        public string Add(BaseUserInfo userInfo, tQuanYuTongSheetDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns its new Id. The status code and message are handed
            // back through out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Only the method name is logged; the entity's contents are not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // Empty until the manager returns the new Id.
            string returnValue = string.Empty;
            // statusCode is set up front, while statusMessage is assigned only on success; the
            // compiler accepts this because every failure path throws.
            statusCode = string.Empty;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try, with no transaction for a single insert.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The manager's return value is the new row's Id as a string,
                                    // and it is reused in the audit entry.
                                    returnValue = manager.AddEntity(entity);
                                    // The status code's string form is both returned to the caller
                                    // and used as the key for the message lookup on the next line.
                                    statusCode = StatusCode.OKAdd.ToString();
                                    // The message text comes from the manager for that code.
                                    statusMessage = manager.GetStateMessage(statusCode);

                                    // Audited after the insert, with the new Id.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow; the out parameters never reach the caller on this path.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the new Id.
            return returnValue;
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>int</returns>
        public int Update(BaseUserInfo userInfo, tQuanYuTongSheetDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity by its Id and reports the affected count, along with the status
            // code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Only the method name goes into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            // Affected-row count from the manager.
            int returnValue = 0;
            // Set early; the message is assigned only on success.
            statusCode = string.Empty;
            // Declared outside the helpers and filled before the write.
            string updateLogMessage = string.Empty;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try, with no transaction.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Built from the entity before UpdateEntity runs, so anything
                                    // it reads from the stored row reflects the values before this
                                    // update.
                                    updateLogMessage = manager.GetUpdateLog(entity);

                                    // The manager's count becomes the result.
                                    returnValue = manager.UpdateEntity(entity);
                                    // Status code string for a successful update.
                                    statusCode = StatusCode.OKUpdate.ToString();
                                    // The matching message is looked up through the manager.
                                    statusMessage = manager.GetStateMessage(statusCode);

                                    // The audit entry includes entity.Id and the change
                                    // description.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLogMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the update count.
            return returnValue;
        }
        #endregion

        #region 根据Id置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the delete flag for one row by Id through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The Id is logged before anything opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            // Count returned by the manager.
            int returnValue = 0;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audited before the flag is set, so the entry exists even if the business
                        // call then fails.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Passes false as the second argument, as the other Id-based
                                    // delete calls in this service do.
                                    returnValue = manager.SetDeleted(id, false);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return returnValue;
        }

        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the delete flag on rows matching one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // A null parameter.Value throws on this ToString call before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            // Count from the manager.
            int returnValue = 0;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // The condition is audited before the delete runs, using the same ToString
                        // on the value.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The single pair is wrapped in a one-element array to reach
                                    // the manager's array overload. SetDeletedByCode below passes
                                    // its pair unwrapped instead.
                                    returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count.
            return returnValue;
        }

        #endregion

        #region 根据条件置删除状态

        /// <summary>
        /// 根据条件置删除状态，大于1个条件
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the delete flag on rows matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The pairs are rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            // Count from the manager.
            int returnValue = 0;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Audited, with the rendered conditions, before the delete.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // The list goes through together with false as the second
                                    // argument.
                                    returnValue = manager.SetDeleted(parameters, false);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count.
            return returnValue;
        }

        #endregion

        #region 根据编号置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>int</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the delete flag on rows whose Code equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The code is logged before anything opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            // Count from the manager.
            int returnValue = 0;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection; no audit entry yet.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // A single (Code, code) pair goes to the manager's single-pair
                                    // overload.
                                    returnValue = manager.SetDeleted(new KeyValuePair<string, object>(tQuanYuTongSheetDetailEntity.FieldCode, code));

                                    // Unlike SetDeleted by Id, the entry here is written after the
                                    // delete, so a failed delete leaves no entry.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                                }
                            }
                            catch (Exception ex)
                            {
                                // First log.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrow.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count.
            return returnValue;
        }
        #endregion

        #endregion

        #region 批量处理

        #region 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>string</returns>
        public string BatchAdd(BaseUserInfo userInfo, tQuanYuTongSheetDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one business transaction. The returned string is the Id of
            // the last entity inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // Overwritten on each insert.
            string returnValue = string.Empty;
            // Set early; the message is assigned only on success.
            statusCode = string.Empty;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // The transaction covers every insert in the loop.
                                    businessDbHelper.BeginTransaction();

                                    // Manager on the transactional helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Entities are inserted in array order.
                                    foreach (tQuanYuTongSheetDetailEntity entity in entities)
                                    {
                                        // Each insert replaces the previous Id. Three inserts
                                        // giving "10", "11" and "12" leave "12"; an empty array
                                        // leaves string.Empty.
                                        returnValue = manager.AddEntity(entity);

                                        // One audit entry per inserted Id, outside the business
                                        // transaction.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                                    }
                                    // Set even when the array was empty.
                                    statusCode = StatusCode.OKAdd.ToString();
                                    // Message for the add status.
                                    statusMessage = manager.GetStateMessage(statusCode);

                                    // Commit after every entity has been inserted.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of every insert made in this call.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the last new Id, or empty if none was inserted.
            return returnValue;
        }
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>int</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tQuanYuTongSheetDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity by its Id in one transaction and returns the summed count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            // Summed across entities.
            int returnValue = 0;
            // Set early; the message is assigned on success.
            statusCode = string.Empty;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // The transaction spans all updates.
                                    businessDbHelper.BeginTransaction();

                                    // Manager on the transactional helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);
                                    // Entities are processed in array order.
                                    foreach (tQuanYuTongSheetDetailEntity entity in entities)
                                    {

                                        // Built before that entity's update, as in Update.
                                        string updateLogMessage = manager.GetUpdateLog(entity);
                                        // Counts add up: two entities each updating one row give
                                        // 2.
                                        returnValue += manager.UpdateEntity(entity);
                                        // Per-entity audit entry with Id and description.
                                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLogMessage);
                                    }
                                    // Set after the loop; it is reached even for an empty array.
                                    statusCode = StatusCode.OKUpdate.ToString();
                                    // Message for the update status.
                                    statusMessage = manager.GetStateMessage(statusCode);

                                    // Commit after all entities have been updated.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of every update in this call.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return returnValue;
        }
        #endregion

        #region 批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">id列表</param>
        /// <returns>int</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the delete flag on all given Ids with one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The joined Ids are logged, so a null ids array fails here first.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            // Count from the manager.
            int returnValue = 0;


            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // A single audit entry listing every Id is written before the delete.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Manager on the business helper.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // The transaction wraps the single array call.
                                    businessDbHelper.BeginTransaction();

                                    // The whole Id array and false are passed together.
                                    returnValue = manager.SetDeleted(ids, false);

                                    // Commit after the call returns.
                                    businessDbHelper.CommitTransaction();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of the flag changes.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }
            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count.
            return returnValue;
        }

        #endregion

        #region 批量置删除状态，根据Code
        /// <summary>
        /// 批量置删除状态，根据Code
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号列表</param>
        /// <returns>int</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids, then sets the delete flag on those Ids in a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // The codes are logged before anything opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            // Count from the manager.
            int returnValue = 0;
            // Declared here and filled by the lookup below; the audit entry uses it.
            string[] ids = null;

            // Logging helper.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try.
                try
                {
                    // User-center connection.
                    helper.Open(UserCenterDbConnection);
                    {
                        // Business helper.
                        using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                        {
                            // The inner try with rollback.
                            try
                            {
                                // Business connection.
                                businessDbHelper.Open(BusinessDbConnection);
                                {
                                    // Per-call manager.
                                    tQuanYuTongSheetDetailManager manager = new tQuanYuTongSheetDetailManager(businessDbHelper, userInfo);

                                    // The Id lookup runs before BeginTransaction, so only the
                                    // delete itself is inside the transaction. Codes {"A1","A2"}
                                    // become the Ids of the rows holding those codes.
                                    ids = manager.GetProperties(tQuanYuTongSheetDetailEntity.FieldCode, codes, tQuanYuTongSheetDetailEntity.FieldId);

                                    // The transaction starts after the Ids are known.
                                    businessDbHelper.BeginTransaction();

                                    // Resolved Ids and false go to the manager.
                                    returnValue = manager.SetDeleted(ids, false);

                                    // Commit after the delete.
                                    businessDbHelper.CommitTransaction();

                                    // Audited after the commit, listing the resolved Ids rather
                                    // than the codes.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                                }
                            }
                            catch (Exception ex)
                            {
                                // Rollback of the flag changes.
                                businessDbHelper.RollbackTransaction();
                                // Logged after the rollback.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                // Rethrown.
                                throw ex;
                            }
                            finally
                            {
                                // Business connection closed.
                                businessDbHelper.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    // To the caller.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    helper.Close();
                }
            }

            // Timer stop.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count from the manager.
            return returnValue;
        }

        #endregion

        #endregion
    }
}
