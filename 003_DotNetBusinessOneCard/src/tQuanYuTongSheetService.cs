/*
 * Exposes the tQuanYuTongSheet records as a WCF service: each public method is one operation that
 * reads, pages, updates, adds or marks records as deleted. Every method follows the same path. It
 * starts a debug timer, writes a text log, and opens a user-center database helper that carries
 * the access log and exception logs. It then opens a nested business-database helper, builds a
 * fresh tQuanYuTongSheetManager over it, and delegates the real work to it. Both helpers are
 * closed in finally blocks before the timer is ended. Multi-row writes wrap the business
 * connection in a transaction. The only state shared between calls is the service name and the two
 * connection strings held in fields, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tQuanYuTongSheetService
    /// tQuanYuTongSheet
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tQuanYuTongSheetService : MarshalByRefObject, ItQuanYuTongSheetService, ItQuanYuTongSheetServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tQuanYuTongSheet";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务平台数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        ///构造函数
        /// </summary>
        public tQuanYuTongSheetService()
        {
        }

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 按属性获取数据表
        /// <summary>
        /// 按属性取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">查询属性名</param>
        /// <param name="values">查询属性值</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug consumes at the end of the method.
            // EndDebug is reached only on the normal path, so a call that throws records a start
            // but no end. Every method in this class brackets its body this way.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log is built from userInfo.RealName and string.Join over values. A null
            // userInfo therefore throws NullReferenceException, and a null values array throws
            // ArgumentNullException, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            System.Data.DataTable result = new System.Data.DataTable(tQuanYuTongSheetEntity.TableName);
            // The user-center helper is opened first and lives for the whole call: the access log
            // and every exception log go through it. The business query runs on a second helper
            // nested inside it. Each helper is closed in its finally block and then disposed by
            // its using block.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Uses the connection string captured in the UserCenterDbConnection field when
                    // the service instance was built, not a value read per call.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business database is touched, so the
                    // read is recorded even when the query later fails. The label "获取数据表01"
                    // separates this overload from the other two GetDataTable overloads in the
                    // log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection string comes from the BusinessDbConnection
                            // field; the database type comes from BaseSystemInfo.BusinessDbType at
                            // call time.
                            dbHelper.Open(BusinessDbConnection);

                            // A new manager per call, bound to the open business helper and to
                            // userInfo; nothing from it outlives this using block.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Returns the rows whose fieldName column matches any entry of values,
                            // sorted by the entity's sort-code column. This overload has no sort
                            // parameter, unlike the other two. For example, fieldName "Code" with
                            // values {"A","B"} is logged as "Code in (A,B)".
                            result = tQuanYuTongSheetManager.GetDataTable(fieldName, values, tQuanYuTongSheetEntity.FieldSortCode);
                            // Renames the returned table so the caller always gets one named after
                            // the entity table, whatever name the manager gave it. A DataTable
                            // sent across a WCF boundary needs a non-empty TableName to serialize.
                            result.TableName = tQuanYuTongSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center connection is still open here, so business-side
                            // failures are logged through it before the exception is rethrown to
                            // the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The rethrow passes through the outer catch below, which logs the
                            // same exception once more before it leaves the method.
                            throw ex;
                        }
                        finally
                        {
                            // Always runs before the outer finally, so the business connection is
                            // released before the user-center one on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures to open the user-center connection or to write the access
                    // log, as well as the exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last because the inner catch still needs this connection to log
                    // business-side failures.
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when an exception escapes, so only successful calls are timed to completion.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 根据条件获取数据表

        /// <summary>
        /// 根据条件获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">要显示的列，为空时显示所有列</param>
        /// <param name="whereSql">查询条件，不含Where。如：Code='Admin' And DeletionStateCode=0，为空时显示全部</param>
        /// <param name="sort">排序，为空时按SortCode字段排序</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing bracket as the other operations; the start marker is held in a local
            // until EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The where text is logged verbatim, together with selectField and sort; a null part
            // simply adds nothing to the message. The log shows sort as the caller passed it,
            // because the default below is applied only after logging.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column. For example, sort ""
            // becomes FieldSortCode, while "Id desc" passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tQuanYuTongSheetEntity.FieldSortCode;
            }
            // Starting value only; it is replaced by whatever the manager returns before the
            // method can return normally.
            System.Data.DataTable result = new System.Data.DataTable(tQuanYuTongSheetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper is created, so a user-center outage fails
                    // the call without touching the business database.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry for this overload is labelled "获取数据表02" and is written
                    // before the query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the try so that a failure to connect is logged through
                            // the user-center helper and then rethrown.
                            dbHelper.Open(BusinessDbConnection);

                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // selectField null means all columns, and whereSql is the condition
                            // text without the WHERE keyword. Both are handed to the manager
                            // unchanged, so the caller controls the SQL fragment.
                            result = tQuanYuTongSheetManager.GetDataTable(selectField, whereSql, sort);
                            // Keeps the returned table's name aligned with the entity table, as
                            // the other GetDataTable overloads do.
                            result.TableName = tQuanYuTongSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the business-side failure with userInfo before rethrowing; the
                            // caller gets the exception and no table.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection whether or not the query succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives the exception rethrown from the inner catch, which is then
                    // written to the exception log a second time.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center helper is closed only after all logging for this call is
                    // done.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when the query and both closes succeed.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 按属性获取数据表
        /// <summary>
        /// 按属性取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询参数数组</param>
        /// <param name="selectField">要显示的列，为空时显示所有列</param>
        /// <param name="sort">排序，为空时按SortCode字段排序</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Start marker for this overload's timing; matched by EndDebug just before the return.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value conditions for the log, in
            // place of the raw where text logged by the previous overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same default as the where-text overload: an empty sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tQuanYuTongSheetEntity.FieldSortCode;
            }
            // Starting value only; the manager's result replaces it on the normal path.
            System.Data.DataTable result = new System.Data.DataTable(tQuanYuTongSheetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection must be open before the access entry below can be
                    // written.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "获取数据表03" goes to the user-center database before
                    // the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opening inside the try means connection errors reach the logging
                            // catch.
                            dbHelper.Open(BusinessDbConnection);

                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The conditions arrive as key/value pairs instead of SQL text. The
                            // argument order is selectField, then parameters, then sort, which
                            // differs from the where-text overload.
                            result = tQuanYuTongSheetManager.GetDataTable(selectField, parameters, sort);
                            // Forces the entity table name onto the result, as the other overloads
                            // do.
                            result.TableName = tQuanYuTongSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure through the still-open user-center helper.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and on failure alike.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches outer failures and the inner rethrow alike, so an inner failure
                    // appears twice in the exception log.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close, after the inner block has finished all its logging.
                    userCenterDbHelper.Close();
                }
            }
            // Completes the timing only for calls that return.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 分页取数据表
        /// <summary>
        /// 根据条件取分页数据表sort，pageIndex为必需参数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页数据条数</param>
        /// <param name="selectField">要显示的列，为空时显示所有列</param>
        /// <param name="whereSql">查询条件，不含Where。如：Code='Admin' And DeletionStateCode=0，为空时显示全部</param>
        /// <param name="group">分组查询语句，不含Group By。如: Column1,Column2</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timing starts before any argument is used, so even a call with a bad argument
            // records a start.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs pageIndex but not pageSize or group, so two calls that differ only in page size
            // look the same in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Starting value only; it is replaced by the paged result.
            System.Data.DataTable result = new System.Data.DataTable(tQuanYuTongSheetEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection first, for the access log and any exception log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "取分页数据表01" is written before the page is read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection used by the paging call below.
                            dbHelper.Open(BusinessDbConnection);

                            // Bypasses the manager and asks DbLogic for one page of the entity
                            // table, using the Id column as the key. The recordCount out parameter
                            // gets its value only through this call, so a normal return always
                            // carries DbLogic's count. Unlike GetDataTable, an empty sort is not
                            // replaced here, and sort is passed exactly as given.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tQuanYuTongSheetEntity.TableName, tQuanYuTongSheetEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Names the page table after the entity table, so the caller's table
                            // name does not depend on what DbLogic returns.
                            result.TableName = tQuanYuTongSheetEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A paging failure is logged and rethrown; recordCount is then not
                            // observable to the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection after the page is read or the read
                            // fails.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs outer failures, including the inner rethrow.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is released last.
                    userCenterDbHelper.Close();
                }
            }
            // Records the end of a successful paged read.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public tQuanYuTongSheetEntity GetEntity(BaseUserInfo userInfo, string id) 按主键取实体
        /// <summary>
        /// 按主键取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>tQuanYuTongSheet</returns>
        public tQuanYuTongSheetEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing start for the lookup by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // id is concatenated into the log as it is, so a null id logs as nothing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // null until the manager answers; the method returns exactly what manager.GetEntity
            // yields for this id.
            tQuanYuTongSheetEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the access and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "取实体01" is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection that the manager reads from.
                            dbHelper.Open(BusinessDbConnection);

                            // A fresh manager over this call's business connection.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The whole row for the given primary key, as an entity object.
                            result = tQuanYuTongSheetManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // A failure here is logged against the user-center connection, then
                            // rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the lookup succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch; it also sees the inner rethrow.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed after the business connection.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends only on the success path.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public tQuanYuTongSheetEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按编号取实体
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tQuanYuTongSheet</returns>
        public tQuanYuTongSheetEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the lookup by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log names the method in plain text and carries the code as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Holds the manager's answer; it stays null only if the manager returns null.
            tQuanYuTongSheetEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection for logging.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is labelled "按编号取实体" and is written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);

                            // Manager bound to this call's connection and user.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Looks the entity up by its code column rather than by primary key.
                            result = tQuanYuTongSheetManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business side first.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging of any failure.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last.
                    userCenterDbHelper.Close();
                }
            }
            // Success-path timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 按编号取Id
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tQuanYuTongSheet</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-to-id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log names both the input code and the column being fetched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left without an initializer: every path through the try either assigns it or throws,
            // which satisfies C# definite assignment at the return.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection for logging.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This access entry is written before the lookup. Its label is fixed text
                    // passed here, not derived from the method.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection used by the single-column read.
                            dbHelper.Open(BusinessDbConnection);

                            // New manager for this call only.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code, using the
                            // single-pair GetProperty form. For example, a code "A01" yields that
                            // row's Id as a string.
                            result = tQuanYuTongSheetManager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldCode, code), tQuanYuTongSheetEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logs and rethrows; the caller receives no id.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch for both connection-level and rethrown failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last.
                    userCenterDbHelper.Close();
                }
            }
            // Ends timing on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 按编号取Name
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tQuanYuTongSheet</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for the code-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code and the column being fetched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the try; every other path throws, so it is always set by the
            // time the method returns.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection, opened first.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the name lookup.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The same pattern as GetIdByCode, but the target column is Name: the
                            // condition is Code = code, and the value returned is that row's Name.
                            result = tQuanYuTongSheetManager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldCode, code), tQuanYuTongSheetEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business side closed first.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging of failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 按Id取Name
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">编号</param>
        /// <returns>tQuanYuTongSheet</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timing start for the id-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The parameter is spelled Id here; it is logged as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Always assigned by the manager call, because every other path throws.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection for logging.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Manager for this call.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The condition column is Id instead of Code; the value returned is
                            // the matching row's Name.
                            result = tQuanYuTongSheetManager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldId, Id), tQuanYuTongSheetEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch, which also logs the rethrown inner failure.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 根据Id取属性
        /// <summary>
        /// 根据Id取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">返回列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timing start for the by-id single-column read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log records both the id and the requested column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Filled by the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "获取属性01" is written first.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Manager scoped to this call.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Fixes the condition column to Id and lets the caller choose which
                            // column to read. targetField is passed through unchecked, so it must
                            // name a real column.
                            result = tQuanYuTongSheetManager.GetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 根据条件取属性
        /// <summary>
        /// 根据条件取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timing start for the read by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the log, so a condition whose Value is
            // null throws NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Set by the manager call; every other path throws.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "获取属性02" is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The caller picks both the condition column and the target column;
                            // the key/value pair is passed straight to the manager.
                            result = tQuanYuTongSheetManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 取属性值
        /// <summary>
        /// 按条件取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件数组，为空时返回第1条记录</param>
        /// <param name="targetField">返回列</param>
        /// <returns>返回列的第1条记录的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Timing start for the read by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The conditions are flattened to text by ConvertUtil for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "获取属性03" is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Per the parameter doc, an empty condition list yields the first
                            // record's value of targetField.
                            result = tQuanYuTongSheetManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 根据Id设置属性
        /// <summary>
        ///  根据Id更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id together with the new values rendered by ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // The affected-row count; it stays 0 only if the manager reports 0.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods skip the up-front access entry; their audit entry is written
                    // only after the change succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the read-then-write below.
                            dbHelper.Open(BusinessDbConnection);

                            // Manager bound to this call's connection and user.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // row is read before the new values are written. Swapping the two
                            // calls would change what the audit text is built from.
                            string updateLog = tQuanYuTongSheetManager.GetUpdateLog(id, parameters);
                            // Writes the key/value pairs to the row with this id and returns the
                            // manager's count.
                            result = tQuanYuTongSheetManager.SetProperty(id, parameters);
                            // The audit entry holds the id and the change text, and it exists only
                            // for updates that did not throw.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // A failed update is logged, then rethrown; no audit entry is written
                            // for it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed after the write.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the logging connection.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end on success.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 根据条件设置属性
        /// <summary>
        /// 根据条件更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件变量</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(
            BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered by ConvertUtil for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Affected-row count from the single update below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection, opened first.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Resolves the condition to a single Id through GetProperty, which
                            // returns one string. Only that row is updated; any other rows
                            // matching the same condition are left alone.
                            string id = tQuanYuTongSheetManager.GetProperty(whereParameter, tQuanYuTongSheetEntity.FieldId);
                            // The change text is built for the resolved id before the write.
                            string updateLog = tQuanYuTongSheetManager.GetUpdateLog(id, parameters);
                            // Updates the resolved row by id.
                            result = tQuanYuTongSheetManager.SetProperty(id, parameters);
                            // The audit entry names the resolved id, not the original condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 根据条件设置属性
        /// <summary>
        /// 根据条件更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">whereParameters</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(
            BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update of every row matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The log renders both condition and update lists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-row counts returned by SetProperty.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction is begun in this overload.
                            dbHelper.Open(BusinessDbConnection);

                            // One manager serves the lookup and every per-row update.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The Id of every row matching whereParameters; per the GetProperties
                            // doc, the conditions are combined with AND.
                            string[] ids = tQuanYuTongSheetManager.GetProperties(whereParameters, tQuanYuTongSheetEntity.FieldId);
                            // Rows are updated one at a time with no enclosing transaction, so
                            // rows updated before a failure keep their new values. For example,
                            // three matching ids that each return 1 give a result of 3, and an
                            // empty match gives 0.
                            foreach (string id in ids)
                            {
                                // The change text for this row is built before its write.
                                string updateLog = tQuanYuTongSheetManager.GetUpdateLog(id, parameters);
                                // Adds this row's count to the running total.
                                result += tQuanYuTongSheetManager.SetProperty(id, parameters);
                                // One audit entry per row, written through the user-center
                                // connection.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it; the partial total is not
                            // returned.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 根据条件设置属性
        /// <summary>
        /// 根据条件更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo,
            string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timing start for the update of rows whose column name matches any of the values,
            // with one update pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each element's ToString; a null values array
            // throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // The sum of the per-row counts.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection, followed at once by a transaction.
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers the id lookup and all updates, so either
                            // every row changes or, after rollback, none do.
                            dbHelper.BeginTransaction();

                            // The manager works on the helper that now holds the open transaction.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Collects the Id of every row whose name column equals one of values.
                            string[] ids = tQuanYuTongSheetManager.GetProperties(name, values, tQuanYuTongSheetEntity.FieldId);
                            // One update per matching id, in the order GetProperties returned
                            // them.
                            foreach (string id in ids)
                            {
                                // The single-pair form of GetUpdateLog, matching the single update
                                // pair.
                                string updateLog = tQuanYuTongSheetManager.GetUpdateLog(id, parameter);
                                // Adds this row's count to the running total.
                                result += tQuanYuTongSheetManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, outside the
                                // business transaction, so they remain even when the business
                                // updates are rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every row has been updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates made in this call before the failure is logged
                            // and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 根据条件设置属性
        /// <summary>
        /// 根据条件更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo,
            string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for the update by name and values with a list of update pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The values array is joined for the log, so a null array throws before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // The sum of the per-row counts.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers the id resolution and every update.
                            dbHelper.BeginTransaction();

                            // The manager works inside the open transaction.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // The comparison ignores case: "Id", "ID" and "id" all skip the
                            // lookup, and any other name is resolved through GetProperties. A null
                            // name throws NullReferenceException here, inside the try, so the
                            // transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // Non-id column: every row whose column equals one of values
                                // supplies its Id; the count can differ from values.Length.
                                ids = tQuanYuTongSheetManager.GetProperties(name, values, tQuanYuTongSheetEntity.FieldId);
                            }
                            else
                            {
                                // The values are taken as ids directly: {12, "a7"} becomes
                                // {"12","a7"}, and a null element becomes a null id. Rows are not
                                // checked for existence first.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // One read-then-write per id.
                            foreach (string id in ids)
                            {
                                // The change text is built before the write.
                                string updateLog = tQuanYuTongSheetManager.GetUpdateLog(id, parameters);
                                // Adds this row's count to the total.
                                result += tQuanYuTongSheetManager.SetProperty(id, parameters);
                                // Per-row audit entry, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits after the loop completes.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量设置属性
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">ids</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新列值数组</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timing start for the paired batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so either one being null throws before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // The sum of the per-row counts.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other writes, this one also writes a start entry, labelled "-开始",
                    // before any change; per-row entries follow.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; the transaction is begun only after the length
                            // check.
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is created before validation but only used inside the
                            // loop.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);

                            // ids[i] is paired with updateValues[i], so the arrays must have equal
                            // length. For example, ids {"1","2"} with values {"x"} fails here,
                            // before any row is touched.
                            if (!(ids.Length == updateValues.Length))
                            {
                                // The message says the source-key and update-value arrays differ
                                // in count.
                                Exception exceptionC = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here first, and again by each catch block it passes
                                // through.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exceptionC);
                                throw exceptionC;
                            }
                            // The transaction starts only after validation passes.
                            dbHelper.BeginTransaction();
                            // i moves in step with the foreach over ids and selects the matching
                            // update value.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Builds the change text for one row and one column. For example,
                                // ids {"7","9"} with updateField "Status" and values {"1","0"} set
                                // row 7 to 1 and row 9 to 0.
                                string updateLog = tQuanYuTongSheetManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The write uses the same single pair as the change text above.
                                result += tQuanYuTongSheetManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Per-row audit entry.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances to the next paired value.
                                i++;
                            }
                            // Commits only after every pair is written.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every row written in this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量按编号设置属性
        /// <summary>
        /// 批量按编号设置属性
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">codes</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新列值数组</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timing start for the paired batch update by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log; a null array throws before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // The sum of the counts from each code-based update.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here, unlike the id-based batch.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);

                            // One transaction for every code.
                            dbHelper.BeginTransaction();
                            // Index into updateValues that moves with the codes loop.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition form directly, with Code = code,
                                // instead of resolving ids, and builds no change text. There is no
                                // length check, so updateValues needs at least as many entries as
                                // codes: a shorter array raises IndexOutOfRangeException inside
                                // the try, and the transaction is rolled back. Extra values are
                                // ignored.
                                result += tQuanYuTongSheetManager.SetProperty(new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the field and the new value
                                // rather than a before/after change log.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the next paired value.
                                i++;
                            }
                            // Commits after all codes are processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code-based update from this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 按属性取属性列值数组
        /// <summary>
        /// 根据条件获取属性列值数组（相当于获取单列）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">查询属性名</param>
        /// <param name="values">查询属性值</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timing start for the single-column read by an IN-style condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values is joined for the log; a null array throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // The array is assigned only by the manager call.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "取多属性01" is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // One targetField value for each row whose fieldName column equals any
                            // entry of values.
                            result = tQuanYuTongSheetManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 根据条件获取属性列值数组
        /// <summary>
        /// 根据条件获取属性列值数组（相当于获取单列）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件数组，不为空时根据所有条件and组合查询</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timing start for the single-column read by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The conditions are rendered by ConvertUtil for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned by the manager call.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry labelled "取多属性02" is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Per the parameter doc, a non-empty condition list is combined with
                            // AND; the result holds one value per matching row.
                            result = tQuanYuTongSheetManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tQuanYuTongSheetEntity entity, out string statusCode, out string statusMessage) 新增
        /// <summary>
        ///新增
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entity">实体变量</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回消息</param>
        ///<returns>新增的行的主键</returns>
        public string Add(BaseUserInfo userInfo, tQuanYuTongSheetEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing start for the insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log holds only the method name, not the entity's fields.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Becomes the new row's key returned by AddEntity.
            string result = string.Empty;
            // statusCode is cleared up front. statusMessage is assigned only after a successful
            // insert, which C# accepts because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written first; the audit entry comes after the insert.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Inserts the entity and returns its primary key as a string.
                            result = tQuanYuTongSheetManager.AddEntity(entity);
                            // The enum member's name becomes the status code string.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            // The manager maps the status code to its message text.
                            statusMessage = tQuanYuTongSheetManager.GetStateMessage(statusCode);
                            // The audit entry carries the new id, so it exists only for inserts
                            // that succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tQuanYuTongSheetEntity entity, out string statusCode, out string statusMessage) 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode"> 状态码 </param>
        /// <param name="statusMessage"> 返回消息 </param>
        /// <returns> int </returns>
        public int Update(BaseUserInfo userInfo, tQuanYuTongSheetEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing start for the entity update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs only the method name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // The row count returned by UpdateEntity.
            int result = 0;
            // Cleared up front; statusMessage is set only on success.
            statusCode = string.Empty;
            // Declared outside the try so it stays in scope for the audit entry.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The change text is built from the entity before the write, so
                            // anything it reads from the stored row predates the update.
                            updateLog = tQuanYuTongSheetManager.GetUpdateLog(entity);
                            // Writes the whole entity and returns the manager's count.
                            result = tQuanYuTongSheetManager.UpdateEntity(entity);
                            // OKUpdate is reported even if the count is 0.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            // Message for that code, looked up by the manager.
                            statusMessage = tQuanYuTongSheetManager.GetStateMessage(statusCode);
                            // Audit with the entity's Id and the change text; entity.Id is
                            // converted with ToString.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 按Id置删除状态
        /// <summary>
        /// 标记删除
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="id">记录Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timing start for marking one row as deleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Count returned by the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the mark, so a failed attempt still
                    // appears in the operation log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The single-id form, called with false as its second argument.
                            result = tQuanYuTongSheetManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 按条件置删除状态
        /// <summary>
        /// 标记删除
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timing start for marking rows by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A condition with a null Value throws NullReferenceException here through ToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Count returned by the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry records the condition, and it is written before the mark
                    // runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Wraps the single pair in a one-element array to use the manager's
                            // array form; no second argument is passed, unlike the id and list
                            // forms.
                            result = tQuanYuTongSheetManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 按条件置删除状态
        /// <summary>
        /// 标记删除
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="parameters">变量</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timing start for marking rows by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The conditions are rendered by ConvertUtil for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Count returned by the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The audit entry records the conditions before the mark runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    // 业务平台数据库操作
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // The list form, called with false as its second argument, as the id
                            // form is.
                            result = tQuanYuTongSheetManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号置删除状态
        /// <summary>
        ///按Code置删除状态
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="code">编号</param>
        /// <returns>int</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timing start for marking rows by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Count returned by the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection; no entry is written before the change.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);

                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Builds the condition Code = code and uses the array form, so every
                            // row with that code is covered by the one call.
                            result = tQuanYuTongSheetManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tQuanYuTongSheetEntity.FieldCode, code) });
                            // Unlike SetDeleted, the audit entry comes after the mark, so only
                            // successful calls are recorded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure, then rethrows it.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tQuanYuTongSheetEntity[] entities, out string statusCode, out string statusMessage) 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entities">实体变量数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>最后新增的行的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tQuanYuTongSheetEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing start for the batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs only the method name, not the number of entities.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten by each insert, so it ends as the last new key; an empty array leaves it
            // as an empty string.
            string result = string.Empty;
            // Cleared up front; statusMessage is set only after the loop.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is built, so every insert
                            // shares it.
                            dbHelper.BeginTransaction();
                            // One manager for all the inserts.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);

                            // Inserts run in array order.
                            foreach (tQuanYuTongSheetEntity entity in entities)
                            {
                                // Each call replaces result with the newest key.
                                result = tQuanYuTongSheetManager.AddEntity(entity);
                                // One audit entry per insert, written outside the business
                                // transaction, so it survives a later rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop; an empty array still reports OKAdd.
                            statusCode = DotNet.Utilities.StatusCode.OKAdd.ToString();
                            statusMessage = tQuanYuTongSheetManager.GetStateMessage(statusCode);
                            // Commits after the status is prepared; a commit failure still reaches
                            // the rollback catch.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Removes every insert from this call before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int BatchUpdate(BaseUserInfo userInfo, tQuanYuTongSheetEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="entities">实体变量数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>操作影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tQuanYuTongSheetEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing start for the batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs only the method name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // The sum of UpdateEntity counts over all entities.
            int result = 0;
            // Cleared up front; statusMessage is set after the loop.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction for all updates.
                            dbHelper.BeginTransaction();
                            // One manager for all entities.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);

                            // Updates run in array order; an empty array commits nothing and
                            // returns 0.
                            foreach (tQuanYuTongSheetEntity entity in entities)
                            {
                                // The change text is taken before each write.
                                string updateLog = tQuanYuTongSheetManager.GetUpdateLog(entity);
                                // For example, three entities that each update one row give a
                                // result of 3.
                                result += tQuanYuTongSheetManager.UpdateEntity(entity);
                                // Per-entity audit entry, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is reported regardless of the total count.
                            statusCode = DotNet.Utilities.StatusCode.OKUpdate.ToString();
                            statusMessage = tQuanYuTongSheetManager.GetStateMessage(statusCode);
                            // Commits only after every entity is written.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update from this call.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 按Ids批量置删除状态
        /// <summary>
        ///按主键批量删除
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">主键数组</param>
        /// <returns>int</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timing start for marking many ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ids is joined for the log; a null array throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Count returned by the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // One audit entry listing all ids, written before the mark.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);

                            // The transaction wraps a single manager call that covers the whole
                            // array.
                            dbHelper.BeginTransaction();
                            // The array form, called with false as its second argument.
                            result = tQuanYuTongSheetManager.SetDeleted(ids, false);
                            // Commits the whole batch at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the batch mark.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 按编号批量置删除状态
        /// <summary>
        ///按编号批量删除
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">编号数组</param>
        /// <returns>int</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timing start for marking rows by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // codes is joined for the log; a null array throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Count returned by the manager.
            int result = 0;
            // Declared outside so the resolved ids can be joined into the audit entry.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Logging connection; no entry is written before the change.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection.
                            dbHelper.Open(BusinessDbConnection);
                            // Per-call manager.
                            tQuanYuTongSheetManager tQuanYuTongSheetManager = new tQuanYuTongSheetManager(dbHelper, userInfo);
                            // Resolves codes to ids before the transaction begins. Codes with no
                            // row contribute no id, and a code shared by several rows contributes
                            // each of their ids.
                            ids = tQuanYuTongSheetManager.GetProperties(tQuanYuTongSheetEntity.FieldCode, codes, tQuanYuTongSheetEntity.FieldId);

                            // The transaction covers only the mark, not the lookup above.
                            dbHelper.BeginTransaction();
                            // Marks the resolved ids with the same array form BatchSetDelete uses.
                            result = tQuanYuTongSheetManager.SetDeleted(ids, false);
                            // Commits before the audit entry is written.
                            dbHelper.CommitTransaction();
                            // The audit entry lists the resolved ids, not the input codes, and
                            // appears only after a successful commit.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the mark, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Final close.
                    userCenterDbHelper.Close();
                }
            }
            // Timing end.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
