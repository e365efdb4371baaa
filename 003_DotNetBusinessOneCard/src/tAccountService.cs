/*
 * Exposes the tAccount table as a WCF service, and almost every method reads or writes it through
 * a per-call tAccountManager on the business database. Each call opens two connections: a
 * user-center one that only receives operation-log and exception records, and a business one that
 * holds the data. Most methods follow the same path: start a debug timer, write a text log line,
 * open both helpers, delegate to the manager, log the operation, then close both connections in
 * finally blocks. Batch writers and AddNew/UpdateNew wrap their business work in a transaction on
 * the business connection only, so log rows written through the user-center connection survive a
 * rollback. Apart from the read-only service name and connection strings, no state is shared
 * between calls.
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
    /// 服务类：tAccount
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tAccountService : MarshalByRefObject, ItAccountService, ItAccountServiceAuto
    {
        #region 属性

        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tAccount";

        /// <summary>
        /// 用户中心数据库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region 公共方法

        #region 获取数据表 +GetDataTable(根据条件取所有数据)

        /// <summary>
        /// 根据字段值列表获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">字段值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The start value from StartDebug is handed back to EndDebug at the end. EndDebug sits
            // after the using block, so it runs only when the method returns normally; if an
            // exception escapes, the timing is never closed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log shows the condition as SQL-like text. For example, fieldName "Code"
            // with values {"A1","B2"} logs "Code in (A1,B2)". A null values array makes
            // string.Join throw, and a null userInfo fails on RealName, both before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This empty named table is what the local holds until the manager's query succeeds.
            // Every path that reaches the return has replaced it with the manager's table.
            DataTable result = new DataTable(tAccountEntity.TableName);
            // The factory picks a helper matching the configured user-center database type. In
            // this class that connection is used only for operation logs and exception records,
            // never for tAccount rows.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection must be open before BaseLogManager writes through
                    // it on the next line and before any catch block records an exception through
                    // it.
                    helper.Open(UserCenterDbConnection);
                    // The read is recorded before the business query runs, so the entry exists
                    // even when the query later fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // A second, independent helper for the business database, where the tAccount
                    // table lives. It is nested inside the first using, so it is closed and
                    // disposed before the user-center helper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the business connection and the calling
                            // user, and exists only for this call; no manager is reused across
                            // requests.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Rows whose fieldName column matches the given values are returned,
                            // ordered by the entity's sort-code column. The caller cannot choose
                            // the order in this overload.
                            result = manager.GetDataTable(fieldName, values, tAccountEntity.FieldSortCode);
                            // Forces the returned table's name to the entity table name, whatever
                            // name the manager's query produced.
                            result.TableName = tAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A business-side failure is recorded through the user-center
                            // connection and rethrown. The outer catch then receives it and
                            // records it a second time before rethrowing again.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and failure alike, so the business connection is
                            // closed before the outer finally closes the user-center one.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection, from the
                    // operation log, and everything rethrown by the inner block.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing here, inside the using, means the helper is closed before Dispose
                    // runs on it, on every exit path.
                    helper.Close();
                }
            }

            // Only reached when no exception escaped the using block.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回字段: 如果为null或empty则返回所有匹配列，如果有值则返回该值指定列</param>
        /// <param name="whereSql">条件: 如果为null或empty，则无条件；不为空则根据条件取值</param>
        /// <param name="sort">排序列: 如果为null或empty则按"f_SortCode"排序；不为空按该值排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same two-connection shape as the values-list overload, but the condition is free SQL
            // text and the caller may choose columns and order.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records the caller's selectField, whereSql and sort exactly as passed,
            // before the sort default below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the sort-code column. For example, sort ""
            // becomes tAccountEntity.FieldSortCode, while the log line above still shows the empty
            // value.
            if (string.IsNullOrEmpty(sort)) sort = tAccountEntity.FieldSortCode;

            DataTable result = new DataTable(tAccountEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening the user-center connection first means a failure here stops the call
                    // before the business database is touched.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the query, so a failing whereSql still leaves an entry naming
                    // this overload.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened only after the operation log
                            // succeeded, so a failure writing the log never reaches the business
                            // database.
                            businessDbHelper.Open(BusinessDbConnection);                            
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // selectField and whereSql are handed to the manager as text, not as
                            // parameters. Per the parameter docs, an empty selectField means all
                            // columns and an empty whereSql means no condition.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // The table is renamed after the query so callers always receive it
                            // under the entity table name.
                            result.TableName = tAccountEntity.TableName;                              
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded, then passes on to the outer catch, which
                            // records it again.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection, even when the manager throws.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches what the inner catch rethrew, which is why a business failure
                    // shows up twice in the exception records.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection.
                    helper.Close();
                }
            }
            
            // Skipped whenever an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +GetDataTable(根据参数与条件取所有数据)
        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">返回字段: 如果为null或empty则返回所有匹配列，如果有值则返回该值指定列</param>
        /// <param name="sort">排序列: 如果为null或empty则按"f_SortCode"排序；不为空按该值排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Like the whereSql overload, but conditions arrive as key/value pairs instead of SQL
            // text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list only for this text log; the
            // query itself receives the list unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: an empty sort becomes the sort-code column.
            if (string.IsNullOrEmpty(sort)) sort = tAccountEntity.FieldSortCode;

            DataTable result = new DataTable(tAccountEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before anything else so both the operation log and any exception
                    // record have a live connection.
                    helper.Open(UserCenterDbConnection);
                    // The entry is labelled with the third data-table variant before the query
                    // starts.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is separate from the logging one, so nothing
                            // written here shares a transaction with the log.
                            businessDbHelper.Open(BusinessDbConnection);                            
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField first, then the pair list,
                            // then sort, an order that differs from this service method's
                            // parameters; keep that in mind when editing the call.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed so every GetDataTable overload returns a table with the same
                            // name.
                            result.TableName = tAccountEntity.TableName;                              
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown; the outer catch records it once more.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection regardless of outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures from the user-center side and the rethrown business
                    // failures alike.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Always closes the user-center connection.
                    helper.Close();
                }
            }
            
            // Timing ends only on a normal return.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 分页取表 +GetDataTableByPage(根据条件取分页数据)

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序列，如果没有指定则以FieldSortCode排序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="selectField">返回字段: 如果为null或empty则返回所有匹配列，如果有值则返回该值指定列</param>
        /// <param name="whereSql">条件: 如果为null或empty，则无条件；不为空则根据条件取值</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paged read of the tAccount table that bypasses the manager and calls DbLogic with
            // the table and key column names.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the page index is written to the text log; pageSize and group are not recorded.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Replaced by DbLogic's table on success; never returned otherwise.
            DataTable result = new DataTable(tAccountEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first, since the operation log is
                    // written before the paged query.
                    helper.Open(UserCenterDbConnection);
                    // The paging request is recorded before the query runs.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that DbLogic queries directly; no manager is
                            // built for this call.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Unlike the GetDataTable overloads, an empty sort is not replaced
                            // here; it reaches DbLogic as given. The Id column is passed alongside
                            // the table name, and recordCount is an out argument filled only by
                            // this call, so it has a value exactly when the method returns
                            // normally.
                            result = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tAccountEntity.TableName, tAccountEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed to the entity table name like the other table-returning
                            // methods.
                            result.TableName = tAccountEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded, then passed on to the outer catch.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether paging succeeded or not.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches both user-center failures and the rethrown paging failure.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed on every exit path.
                    helper.Close();
                }
            }
            
            // Skipped when an exception escapes.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 取实体

        #region +GetEntity(根据Id取实体信息)
        /// <summary>
        /// 根据Id获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>实体</returns>
        public tAccountEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key. What comes back for an unknown id is decided by
            // manager.GetEntity and passed on unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The requested id is written to the text log before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager call completes; on failure the method throws instead
            // of returning it.
            tAccountEntity result = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the read can be logged before the business query.
                    helper.Open(UserCenterDbConnection);
                    // The read is recorded under a fixed label before the lookup.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection that holds the tAccount rows.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The manager performs the lookup by id on the business connection.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Recorded through the user-center connection and rethrown to the
                            // outer catch.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives the rethrown business failure and records it again.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed last.
                    helper.Close();
                }
            }
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +GetEntityByCode(根据编号取实体信息)

        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">主键编号</param>
        /// <returns>实体</returns>
        public tAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the key is the code column and the lookup is
            // manager.GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as given, before it is used.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns; never returned on failure.
            tAccountEntity result = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the operation log and exception records.
                    helper.Open(UserCenterDbConnection);
                    // The operation log uses its own fixed label rather than the method name shown
                    // in the text log.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the code lookup runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Whether several rows may share a code, and which one is returned, is
                            // settled inside the manager.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed regardless of outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown lookup failure.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Always closes the user-center connection.
                    helper.Close();
                }
            }
            // Skipped on exceptions.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #endregion

        #region 取Id号、名称 +GetIdByCode (根据编号取主键)
        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key by reading a single column through the generic
            // property lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log states the direction of the lookup, from code to Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the manager returns. The compiler accepts this because every
            // failing path throws before the return.
            string result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the log entry can be written before the lookup.
                    helper.Open(UserCenterDbConnection);
                    // The entry is written under a fixed label before the business query runs.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the property lookup runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Builds a single equality condition, code column = code, and reads
                            // the Id column for it. For example, code "A01" becomes the pair
                            // (FieldCode, "A01") with target FieldId, and the result comes back as
                            // a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tAccountEntity.FieldCode, code), tAccountEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown to the outer catch.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also records the rethrown failure.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed last.
                    helper.Close();
                }
            }
            // Only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取Name +GetNameByCode (根据编号取名称)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to the name column by the same single-column lookup as GetIdByCode,
            // with a different target field.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before it is used.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only by the manager call; failure paths throw.
            string result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The operation log needs this connection open before the business query.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the lookup under a fixed label.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the name lookup runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Condition is code column = code, and the target is the name column.
                            // The returned string is whatever the manager reads for that pair.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tAccountEntity.FieldCode, code), tAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and rethrown business ones.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Skipped on exceptions.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +GetNameById(根据Id取名称)
        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Same single-column lookup, keyed by the Id column, returning the name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is named Id with a capital letter, and that value is what is logged
            // and used below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only by the manager call.
            string result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the operation log before the lookup.
                    helper.Open(UserCenterDbConnection);
                    // Logged under the same fixed label as GetNameByCode, so entries of the two
                    // methods share a label.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the lookup runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Condition is Id column = Id; for example, Id "12" becomes the pair
                            // (FieldId, "12"), and the name column is read.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tAccountEntity.FieldId, Id), tAccountEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also records the rethrown failure.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

        #region 取属性

        #region +GetProperty(根据Id取字段属性值)

        /// <summary>
        /// 根据Id获取字段属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">实体主键Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column, named by targetField, for the row with the given Id.
            // GetIdByCode, GetNameByCode and GetNameById are fixed-column cases of the same
            // manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the Id and the requested column name are logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the operation log entry.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the read.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the read runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // targetField goes to the manager as a column name exactly as the
                            // caller supplied it.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tAccountEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region +GetProperty(取条件字段属性值)
        /// <summary>
        /// 根据条件字段属性获取字段属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Like the by-Id GetProperty, but the condition is any single column/value pair
            // supplied by the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // KeyValuePair is a struct, so parameter itself can never be null. A null Value still
            // makes ToString throw here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the operation log entry.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the read.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the read runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The pair is forwarded unchanged; it becomes the equality condition
                            // for reading targetField.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件字段属性获取字段属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads targetField under several column/value conditions at once; how the pairs
            // combine is decided by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered as text only for logging.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the operation log entry.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the read.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the read runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The whole list is passed in one call; this method builds no SQL
                            // itself.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +SetProperty(根据Id设置字段属性值)

        /// <summary>
        /// 根据ID更新某些字段属性，字段与字段属性成对出现
        /// 如果系统A需要把特定实体更新后的特定记录返回到系统B，可以调用该接口更新属性后再返回结果
        /// 最常见的当属性名仅为IsDeleted时，设IsDeleted=""，实现标志为删除而不是真正从数据库的表里面删除，保证数据的一致性。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>操作影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the listed columns of one row by Id and returns the manager's affected-row
            // count. No transaction is opened, because a single manager call does the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Every column/value pair to be written is logged before the update, together with the
            // Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless SetProperty returns; failures throw rather than return 0.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation-log entry is written here up front;
                    // the entry is added after the update so it can carry the change text.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // GetUpdateLog is called before SetProperty, so whatever it reads from
                            // the row it reads before the write. If the two calls were swapped,
                            // the log would be built from the already-updated row.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // 记录日志
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // 设置指定列的属性
                            result = manager.SetProperty(id, parameters);
                                // Written only after SetProperty returns, so a failed update
                                // leaves no operation-log entry. The entry pairs the Id with the
                                // change text captured before the write.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);                            
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +SetProperty(根据参数设置字段属性值)
        /// <summary>
        /// 根据参数更新字段属性，字段与字段属性成对出现
        /// 如果系统A需要把特定实体更新后的特定记录返回到系统B，可以调用该接口更新属性后再返回结果
        /// 最常见的当属性名仅为IsDeleted时，设IsDeleted=""，实现标志为删除而不是真正从数据库的表里面删除，保证数据的一致性。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>操作影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Turns a single condition into one Id, then updates that row through the same by-Id
            // path as the first SetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition pair and the update list are rendered as text for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Remains 0 unless the update returns.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business work so exceptions and the final log entry can be
                    // recorded.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection both the lookup and the update run against.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The condition is resolved with GetProperty on the Id column, so one
                            // Id is chosen and the update is keyed by it alone, even if the
                            // condition could match more rows. Which Id is picked is up to the
                            // manager.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // 获取查询Id
                            string id = manager.GetProperty(whereParameter, tAccountEntity.FieldId);
                            // 记录日志
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // 设置指定列的属性
                            result = manager.SetProperty(id, parameters);
                                // Logged only after a successful update, with the resolved Id
                                // rather than the original condition.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);                            
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件更新某些字段属性，字段与字段属性成对出现，
        /// 如果系统A需要把特定实体更新后的特定记录返回到系统B，可以调用该接口更新属性后再返回结果
        /// 最常见的当属性名仅为IsDeleted时，设IsDeleted=""，实现标志为删除而不是真正从数据库的表里面删除，保证数据的一致性。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>操作影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions, one Id at a time, without a
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Conditions and updates are both logged as text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-Id counts below.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business work for logging and exception records.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection all lookups and updates run against.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A single manager serves the lookup and every update in the loop.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // 获取查询Id
                            var ids = manager.GetProperties(whereParameters, tAccountEntity.FieldId);
                            // Each matching Id is updated and logged separately, and the counts
                            // are summed; for example, three Ids each updating one row give 3. No
                            // transaction is open, so if the second update throws, the first stays
                            // written and its log entry remains.
                            foreach (string id in ids)
                            {
                                // 记录日志
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // 设置指定列的属性
                                result += manager.SetProperty(id, parameters);
                                    // One entry per Id, written right after that Id's update
                                    // succeeds.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);                                
                            }
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown; updates already done in the loop are not
                            // undone.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新多个Id的某些字段属性，字段与字段属性成对出现
        /// 如果系统A需要把特定实体更新后的特定记录返回到系统B，可以调用该接口更新属性后再返回结果
        /// 最常见的当属性名仅为IsDeleted时，设IsDeleted=""，实现标志为删除而不是真正从数据库的表里面删除，保证数据的一致性。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameter">参数</param>
        /// <returns>操作影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column/value pair on every row whose name column matches any of the
            // values, inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined for the log, so a null array throws here before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates the per-Id counts.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the per-Id log entries and exception records.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The lookup and all per-Id updates share this transaction, so an
                            // exception in any of them rolls them all back in the catch.
                            businessDbHelper.BeginTransaction();
                            // The manager works on the connection that is already inside the
                            // transaction.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // 获取查询Id
                            var ids = manager.GetProperties(name, values, tAccountEntity.FieldId);
                            // Ids were looked up by comparing the name column with values. Each Id
                            // then receives the same single pair, its change text captured before
                            // the write.
                            foreach (string id in ids)
                            {
                                // 记录日志
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // 设置指定列的属性
                                result += manager.SetProperty(id, parameter);
                                    // These entries go through the user-center connection, outside
                                    // the business transaction, so they stay even when a later Id
                                    // fails and the updates roll back.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);                            
                            }
                            // Reached only after every Id was updated; an empty lookup commits
                            // with a result of 0.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call, then records and rethrows the
                            // exception.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新多个Id的某些字段属性，字段与字段属性成对出现
        /// 如果系统A需要把特定实体更新后的特定记录返回到系统B，可以调用该接口更新属性后再返回结果
        /// 最常见的当属性名仅为IsDeleted时，设IsDeleted=""，实现标志为删除而不是真正从数据库的表里面删除，保证数据的一致性。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>操作影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the previous overload, but applies a list of column/value pairs, and can
            // skip the Id lookup when the caller already passes Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-Id counts.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for per-Id log entries and exception records.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Everything from the Id resolution to the last update is inside this
                            // transaction.
                            businessDbHelper.BeginTransaction();
                            // The manager works on the connection already inside the transaction.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // 获取查询Id
                            string[] ids = null;
                            // When name is "id" in any letter case ("ID", "Id"), the values are
                            // taken as the Ids themselves with no lookup; each becomes its
                            // ToString text, and nulls stay null. Any other name resolves Ids
                            // through GetProperties. A null name throws here, inside the
                            // transaction, and is rolled back.
                            if (name.ToLower() == "id") ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            else ids = manager.GetProperties(name, values, tAccountEntity.FieldId);
                            // 设置指定列的属性
                            foreach (string id in ids)
                            {
                                // 记录日志
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // 设置指定列的属性
                                result += manager.SetProperty(id, parameters);
                                    // One entry per Id, on the user-center connection, so entries
                                    // remain even when the business transaction later rolls back.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);                                
                            }
                            // Commits only after every Id was updated; no Ids means a commit with
                            // result 0.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates from this call before recording and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +SetBatchProperties(自定义设置批量字段属性)
        /// <summary>
        /// 批量更新：根据数组值更新数组Id数组中指定的的目标列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值,与ids参数一一对应</param>
        /// <returns>操作影响记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value to the same column of each listed row, pairing ids and
            // updateValues by position, all inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so either one being null throws before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates the per-Id counts.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, since a start entry is written before any change.
                    helper.Open(UserCenterDbConnection);
                    // This start entry is written before the length check and the transaction, so
                    // it exists even if the call then fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that will carry the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager works on this connection for every update in the loop.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The arrays pair by position, so their lengths must match. For
                            // example, ids {"1","2"} with updateValues {"a"} fail here, before the
                            // transaction starts and before any row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                // The error text says the source key array and the update array
                                // differ in length.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // Recorded here, then the exception passes through the inner and
                                // outer catch blocks, which record it again.
                                BaseExceptionManager.LogException(helper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed.
                            businessDbHelper.BeginTransaction();
                            // i tracks the position in ids, so updateValues[i] is the value meant
                            // for the current id.
                            var i = 0;
                            foreach (var id in ids)
                            {
                                // 记录日志
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // 设置指定列的属性
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    // Written per Id after that Id's update, through the
                                    // user-center connection, so it survives a later rollback.
                                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);                                
                                // Advances in step with the foreach, keeping the two arrays
                                // aligned.
                                i++;
                            }
                            // Commits after all positions were updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in the loop.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +SetBatchPropertiesByCode(自定义设置批量字段属性)
        /// <summary>
        /// 批量更新：根据数组值更新数组编号数组中指定的的目标列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值,与codes参数一一对应</param>
        /// <returns>操作影响记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but rows are picked by code, and the update uses the
            // manager's condition-pair overload instead of resolving Ids first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null array throws before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates the counts the manager reports per code.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for per-code log entries and exception records.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager works on this connection; the transaction begins right
                            // after on the same connection.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // All per-code updates share this transaction.
                            businessDbHelper.BeginTransaction();
                            // i pairs each code with updateValues[i]. There is no length check
                            // here: a shorter updateValues makes updateValues[i] throw
                            // IndexOutOfRangeException, which rolls everything back, while extra
                            // values are ignored.
                            var i = 0;
                            foreach (var code in codes)
                            {                                
                                // Condition is code column = code and the update is updateField =
                                // updateValues[i], both passed as pairs to the manager. The
                                // manager's count for that code is added to result.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tAccountEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // No change text is captured before the write; the entry records
                                // the code, the field and the new value.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the next value in step with the next code.
                                i++;
                            }
                            // Commits after every code was processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates from this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +GetProperties(根据条件取字段数组)

        /// <summary>
        /// 根据条件获取字段属性数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for every row whose fieldName column matches any of the values.
            // The write methods above use the same manager call to turn conditions into Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only by the manager call.
            string[] result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the operation log entry.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the read.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the read runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The result holds one string per returned value, in whatever order
                            // the manager produces.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件获取字段属性数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the values overload, but the condition is a list of column/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered as text for the log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only by the manager call.
            string[] result;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the operation log entry.
                    helper.Open(UserCenterDbConnection);
                    // Logged before the read.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the read runs against.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The pair list goes to the manager unchanged; it decides how multiple
                            // pairs combine.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 增删改 +Add (新增实体)

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>主键Id</returns>
        public string Add(BaseUserInfo userInfo, tAccountEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and returns the new Id from the manager,
            // with a status code and message through the out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Replaced by the manager's new Id; string.Empty is never returned, because failure
            // throws instead.
            string result = string.Empty;
            // statusCode starts empty. statusMessage is assigned only on success, which the
            // compiler allows because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the add can be logged and failures recorded.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the insert runs on.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this connection for the insert and the
                            // status message.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The manager does the insert and hands back the new primary key as a
                            // string.
                            result = manager.AddEntity(entity);
                            // The OKAdd status is converted to text and then mapped to a readable
                            // message by the manager on the next line.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                                // Written only after AddEntity succeeds, carrying the new Id.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");                            
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown; no entry for the add is written.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region +Update (更新实体)

        /// <summary>
        /// 更新实体,会对主键查询是否存在决定是否添加还是更新
        /// 其它业务除主键外，请避免在业务描述类中更新其它字段外还去更新外的字段属性如有说明请严格按设计说明
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>操作影响记录数</returns>
        public int Update(BaseUserInfo userInfo, tAccountEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity with a single manager call and no transaction, returning its
            // affected-row count plus a status code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            // Holds the manager's count; failures throw instead of returning 0.
            int result = 0;

            statusCode = string.Empty;
            // Filled by GetUpdateLog before the update so the entry below can describe the change.
            string updateLog = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the final log entry and exception records.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the update runs on.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this connection and the calling user.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Called before UpdateEntity, so any current values it reads come from
                            // the row before the update; swapping the two lines would build the
                            // log from the already-updated row.
                            updateLog = manager.GetUpdateLog(entity);
                            // The manager applies the update and returns its affected-row count.
                            result = manager.UpdateEntity(entity);
                            // OKUpdate is turned into text and mapped to a message by the manager.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                                // entity.Id is converted with ToString for the entry, so the
                                // entity must carry an Id. The entry is written only after the
                                // update succeeded.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);                            
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 删 +SetDeleted(根据Id设置删除状态)

        /// <summary>
        /// 根据Id设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>操作影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted by Id through the manager; how the mark is stored is up to
            // manager.SetDeleted, and its count is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id is logged before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Holds the manager's count; failures throw.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, since the entry is written before the delete.
                    helper.Open(UserCenterDbConnection);
                    // Written before the delete is attempted, so it exists even if
                    // manager.SetDeleted fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the delete mark is written on.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // A single manager call, without a transaction.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +SetDeleted(根据条件设置删除状态)

        /// <summary>
        /// 根据条件设置删除状态，主要分两类一类是单值，一种是多值【数组】
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows as deleted by a single column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter.Value makes ToString throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Holds the manager's count.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the up-front entry.
                    helper.Open(UserCenterDbConnection);
                    // The condition is recorded before the delete runs, so the entry remains if
                    // the delete fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the delete mark is written on.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The pair goes to the manager as the condition; the count returned
                            // covers however many rows it marks.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置删除状态，主要分两类一类是单值，一种是多值【数组】
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>操作影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks rows as deleted by a list of column/value conditions in one manager call,
            // without a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The pair list is rendered as text for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's count.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the up-front entry.
                    helper.Open(UserCenterDbConnection);
                    // The same rendered condition text goes into the operation log before the
                    // delete.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the delete runs on.
                            businessDbHelper.Open(BusinessDbConnection);
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // The list is passed whole; how multiple pairs combine is decided by
                            // the manager.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量删除根据编号+SetDeletedByCode(根据编号设置删除状态)
        /// <summary>
        /// 根据编号设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>操作影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows as deleted by code, using the condition-pair delete with the code column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before it is used.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Holds the manager's count.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the entry can be written after the delete.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection the delete runs on.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this connection for the single delete call.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Builds the condition code column = code and hands it to the same
                            // manager delete as SetDeleted by condition.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tAccountEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, this entry is written only
                            // after the delete succeeded.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Recorded and rethrown.
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新
        #region +BatchAdd (批量新增实体)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>最后新增的主键Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one transaction and returns only the Id of the last one
            // inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The entities themselves are not logged, only the method name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Stays string.Empty for an empty array, which still commits and reports OKAdd.
            string result = string.Empty;
            // Set to OKAdd only after every insert succeeded.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for per-entity entries.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share this transaction, so one failure undoes every
                            // insert from this call.
                            businessDbHelper.BeginTransaction();
                            // A single manager handles every insert in the loop.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Entities are added in array order and result is overwritten each
                            // time; for example, three entities inserted as Ids 7, 8 and 9 return
                            // "9".
                            foreach (tAccountEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Per-insert entries go through the user-center connection, so
                                // they remain even if a later insert fails and the business
                                // inserts roll back.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");                                
                            }
                            // Status is set before the commit; if the commit throws, the caller
                            // gets the exception instead.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits every insert at once.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all inserts made in this call before recording and
                            // rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region +BatchUpdate (批量更新实体)

        /// <summary>
        /// 批量更新实体,会对主键查询是否存在决定是否添加还是更新
        /// 其它业务除主键外，请避免在业务描述类中更新其它字段外还去更新外的字段属性如有说明请严格按设计说明
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>操作影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tAccountEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one transaction and returns the summed affected-row
            // counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged, not the entities.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            // Sum of the per-entity counts; 0 for an empty array.
            int result = 0;
            // Set to OKUpdate only after every update succeeded.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for per-entity entries.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // All updates share this transaction, so one failure undoes all of
                            // them.
                            businessDbHelper.BeginTransaction();
                            // A single manager handles every update in the loop.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Entities are processed in array order; for example, three entities
                            // each updating one row give 3.
                            foreach (tAccountEntity entity in entities)
                            {
                                // Captured before UpdateEntity for this entity, so it is read from
                                // the row before the write.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Adds this entity's count to the running total.
                                result += manager.UpdateEntity(entity);
                                // Written per entity through the user-center connection, outside
                                // the transaction, so it survives a rollback.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);                                
                            }
                            // Set before commit; a failing commit throws instead of returning it.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates at once.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update from this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 批量删除+BatchSetDelete (批量根据ID列表设置删除状态)
        /// <summary>
        /// 批量删除：根据ID列表设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <returns>操作影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks every listed Id as deleted in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            // Holds the manager's count.
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the up-front entry.
                    helper.Open(UserCenterDbConnection);
                    // One entry lists all the Ids, written before the transaction starts, so it
                    // remains even if the delete rolls back.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager works on this connection; the transaction begins on it
                            // right after.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // Wraps the array delete so it commits or rolls back as a unit.
                            businessDbHelper.BeginTransaction();
                            // The whole array goes to the manager in one call.
                            result = manager.SetDeleted(ids);
                            // Commits the delete marks.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete marks from this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }

            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量删除根据编号+BatchSetDeleteByCodes(批量根据编号设置删除状态)
        /// <summary>
        /// 批量删除：根据编号设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>操作影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to Ids, then marks those Ids as deleted inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array makes string.Join throw here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Holds the manager's count.
            int result = 0;
            // Filled by the code-to-Id lookup and reused for the delete and the log entry.
            string[] ids = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; the entry is written only after the commit.
                    helper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection both the lookup and the delete run on.
                            businessDbHelper.Open(BusinessDbConnection);
                            // One manager serves the lookup and the delete.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // 获取查询Id
                            ids = manager.GetProperties(tAccountEntity.FieldCode, codes, tAccountEntity.FieldId);
                            // The code-to-Id lookup above runs before the transaction begins; only
                            // the delete runs inside it.
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids are deleted in one manager call, so a code with no
                            // matching row simply contributes no Id.
                            result = manager.SetDeleted(ids);
                            // Commits the delete marks.
                            businessDbHelper.CommitTransaction();
                            // Logged after the commit with the resolved Ids rather than the codes;
                            // a failed commit leaves no entry.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete marks, then records and rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches user-center failures and the rethrown one.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed on every path.
                    helper.Close();
                }
            }
            // Success only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 扩展新增方法 AddNew(新增账户信息同时调整账户参数)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>主键Id</returns>
        public string AddNew(BaseUserInfo userInfo, tAccountEntity entity, out string statusCode, out string statusMessage)
        {
            // Unlike Add, there is no debug timer, text log, operation log or exception record
            // here; failures are rolled back and rethrown only.
            string result = string.Empty;
            // Set to OKAdd only after the transaction commits.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened even though nothing is written through it in this method; it is
                    // closed in the outer finally.
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The insert and the flag-clearing statements below commit or roll
                            // back together.
                            businessDbHelper.BeginTransaction();
                            // The manager works on the connection already inside the transaction.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // result is the new Id as text, and it is concatenated into the update
                            // statements below. When the new row has BPosBag1 = 1, every other row
                            // gets bPosBag1 = 0, so at most one row keeps that flag. For example,
                            // new Id 15 produces "update t_Account set bPosBag1=0 where id <>15".
                            result = manager.AddEntity(entity);

                            //保证唯一
                            if (entity.BPosBag1 == 1)
                                businessDbHelper.ExecuteNonQuery("update t_Account set bPosBag1=0 where id <>" + result);
                            // The same rule applies to the second flag independently: a new row
                            // with BPosBag2 = 1 clears bPosBag2 on every other row. A value other
                            // than 1 changes nothing elsewhere.
                            if (entity.BPosBag2 == 1)
                                businessDbHelper.ExecuteNonQuery("update t_Account set bPosBag2=0 where id <>" + result);
                            // Commits the insert and any flag clearing as one unit, so a failure
                            // in either clearing statement also undoes the insert.
                            businessDbHelper.CommitTransaction();

                            // Status is set only after the commit succeeded.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status text into the message returned to the
                            // caller.
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Undoes the insert and any flag changes, then rethrows without
                            // recording.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Rolls back only if a transaction is still open as the block exits;
                            // paths that already committed or rolled back pass straight to Close.
                            if(businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {                    
                    // Rethrows without recording, since this method writes no exception records.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection that was opened but not used here.
                    helper.Close();
                }
            }
            // Returns the new Id only after a committed insert.
            return result;
        }

        #endregion

        #region 扩展更新方法 UpdateNew (更新账号或财务报账设置)

        /// <summary>
        /// 更新实体,会对主键查询是否存在决定是否添加还是更新
        /// 其它业务除主键外，请避免在业务描述类中更新其它字段外还去更新外的字段属性如有说明请严格按设计说明
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">操作信息</param>
        /// <returns>操作影响记录数</returns>
        public int UpdateNew(BaseUserInfo userInfo, tAccountEntity entity, out string statusCode, out string statusMessage)
        {
            // Holds the manager's count for the single update.
            int result = 0;
            // Set to OKUpdate only after the transaction commits.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened but not written to in this method; it is closed in the outer finally.
                    helper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that carries the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The update and the flag-clearing statements commit or roll back
                            // together.
                            businessDbHelper.BeginTransaction();
                            // The manager works on the connection already inside the transaction.
                            tAccountManager manager = new tAccountManager(businessDbHelper, userInfo);
                            // entity.Id, not the manager's return value, is what the flag-clearing
                            // statements below exclude. For example, updating Id 4 with BPosBag1 =
                            // 1 clears bPosBag1 on every row whose id is not 4. Setting the flag
                            // to 0 clears nothing elsewhere, so it can leave no row flagged.
                            result = manager.UpdateEntity(entity);

                            //保证唯一
                            if (entity.BPosBag1 == 1)
                                businessDbHelper.ExecuteNonQuery("update t_Account set bPosBag1=0 where id <>" + entity.Id);
                            // The second flag follows the same rule independently, keyed by
                            // entity.Id.
                            if (entity.BPosBag2 == 1)
                                businessDbHelper.ExecuteNonQuery("update t_Account set bPosBag2=0 where id <>" + entity.Id);
                            // Commits the update and any flag clearing as one unit.
                            businessDbHelper.CommitTransaction();

                            // Status is set only after the commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The manager maps the status text to the returned message.
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Undoes the update and any flag changes, then rethrows without
                            // recording.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Rolls back only if a transaction is still open as the block exits.
                            if(businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {                  
                    // Rethrows unchanged; no exception record is written.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    helper.Close();
                }
            }            
            // Returns the manager's count only after a committed update.
            return result;
        }

        #endregion

        #endregion
    }
}
