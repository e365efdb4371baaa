/*
 * Exposes create, read, update and soft-delete operations on the tCZBackRecord table as a WCF
 * service; the ServiceBehavior setting sends exception details to clients in faults, and deriving
 * from MarshalByRefObject lets instances be used by reference across application domains. Each
 * public method follows one fixed sequence: it starts a debug timer and writes a text log line,
 * then opens a user-center connection that carries only access-log and exception-log writes, and
 * inside it opens a business connection on which a tCZBackRecordManager (or DbLogic for paging)
 * does the work. Connections close in reverse order in finally blocks, every caught exception is
 * logged and rethrown, and the debug timer ends only on success. Every write method that takes an
 * array of ids, codes, values or entities runs its business changes in one transaction, while
 * access-log rows go through the other connection and stay outside it. No method changes instance
 * state.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Data.Common;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCZBackRecord
    /// 服务
    /// </summary> 
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCZBackRecordService : MarshalByRefObject, ItCZBackRecordService, ItCZBackRecordServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager access-log entry and built into
        /// most text log lines; no method reassigns it, so every entry from this class carries the
        /// same label.
        /// </summary>
        private string serviceName = "tCZBackRecord";
        /// <summary>
        /// Read once by the field initializer when an instance is constructed, so a later change to
        /// BaseSystemInfo.UserCenterDbConnection does not reach an existing instance, whereas the
        /// database type is read from BaseSystemInfo again on every call.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Captured at construction like the user-center string; every data query and update in
        /// this class opens its helper with it, while the user-center connection carries only the
        /// access and exception logs.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值列表</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The returned start marker is handed back to EndDebug at the end of the method;
            // because EndDebug sits after the using block rather than in a finally, a call that
            // throws never closes its debug timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Written before any connection opens, so calls that later fail are still recorded;
            // userInfo.RealName is read here, so a null userInfo throws NullReferenceException at
            // this point, and string.Join throws ArgumentNullException when values is null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Empty table named after the entity table; the manager's result replaces it on
            // success, and on failure the exception propagates, so this placeholder is never what
            // a caller receives.
            DataTable dt = new DataTable(tCZBackRecordEntity.TableName);
            // The outer helper targets the user-center database and stays open around the whole
            // business call, so the access log and any exception log can be written whichever way
            // the call ends.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers both the user-center open and the nested business block, so
                // its catch also sees failures raised inside the inner block after they are
                // rethrown.
                try
                {
                    // Opened first because the access log below must be written before the
                    // business query runs; if this Open throws, no business connection is
                    // attempted.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        // The inner try isolates the business work so its finally can close the
                        // business connection before control returns to the outer block.
                        try
                        {
                            // Business data lives in a second database with its own type and
                            // connection string, so a distinct helper is opened here while the
                            // user-center helper stays open for logging.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            dt = manager.GetDataTable(fieldName, values, tCZBackRecordEntity.FieldSortCode);
                            // The name is set again after the manager returns so the table always
                            // carries the entity table name; a DataTable with no name cannot be
                            // XML-serialized, which matters when it is returned through the
                            // service.
                            dt.TableName = tCZBackRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through the user-center connection, which is still open because
                            // its finally has not run yet; the rethrow then hands the exception to
                            // the outer catch, which passes it to LogException a second time.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw, and always before the
                            // user-center helper closes because this block is nested inside the
                            // outer try.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives both failures of the user-center open or access log and exceptions
                    // already logged by the inner catch, so the latter reach LogException twice.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes last, after the business helper, so the user-center connection
                    // outlives every log write made during the call.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped; it pairs with StartDebug through the same
            // method reference and the stored start marker.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // This overload always passes tCZBackRecordEntity.FieldSortCode as the sort, so
            // callers cannot choose the order of the returned rows.
            return dt;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回 DataTable 字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // All three optional arguments may be null; only sort receives a substitute below,
            // while null selectField and whereSql go to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Null arguments concatenate as empty text, so this log line cannot fail on them; only
            // a null userInfo throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null and empty sort are both replaced, but a sort made only of spaces is not; for
            // example "" becomes FieldSortCode while " " is passed on as given.
            if (string.IsNullOrEmpty(sort))
            {
                // The sort-code column becomes the default ordering, the same order that overload
                // 01 always uses.
                sort = tCZBackRecordEntity.FieldSortCode;
            }
            // Placeholder only; the success path below replaces it with the manager's table.
            DataTable dt = new DataTable(tCZBackRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access-log write; if it throws, the business database is
                    // never touched.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Separate business connection for the query, opened while the
                            // user-center helper is still open.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renames the manager's table to the entity table name so the returned
                            // table is named consistently for serialization.
                            dt.TableName = tCZBackRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then logged again by the outer catch once rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection before the user-center connection
                            // closes.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also catches user-center failures that happen before the business helper is
                    // created.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Last resource released on every path.
                    userCenterDbHelper.Close();
                }
            }
            // Skipped on the exception path, so failed calls leave their debug timing open.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The returned rows follow the possibly defaulted sort, not necessarily the sort the
            // caller passed in.
            return dt;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询参数数组</param>
        /// <param name="sort">排序</param>
        /// <param name="selectField">返回的DataTable结构</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // The condition arrives as a list of field-value pairs passed straight to the manager;
            // the timing marker taken here is closed by EndDebug only on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log; sort is
            // logged before defaulting, so a null sort shows as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default rule as overload 02: a null or empty sort becomes FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                // From here on the sort differs from what the log line above recorded whenever the
                // caller passed none.
                sort = tCZBackRecordEntity.FieldSortCode;
            }
            // Placeholder replaced by the manager's table on success.
            DataTable dt = new DataTable(tCZBackRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection opened first so the access log precedes the query.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the condition query.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Same renaming as the other overloads, so all GetDataTable results
                            // share the entity table name.
                            dt.TableName = tCZBackRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer catch, which logs it again.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on both paths.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles user-center failures as well as rethrown business failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends only when the query succeeded.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's table for the given condition list, field selection and
            // effective sort.
            return dt;
        }
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // recordCount is assigned by DbLogic.GetDataTableByPage; on any failure the method
            // throws, so callers never read an unassigned count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the page index but not the page size or group; unlike the GetDataTable
            // overloads, sort is never defaulted here, so a null or empty sort reaches DbLogic as
            // given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder replaced by the paged table on success.
            DataTable dt = new DataTable(tCZBackRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection for the access log written before the paged query.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before DbLogic runs, since the paged query takes the helper
                            // as its first argument.
                            helper.Open(BusinessDbConnection);
                            // 调用业务逻辑方法
                            dt = DbLogic.GetDataTableByPage(helper, out recordCount, tCZBackRecordEntity.TableName, tCZBackRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The call above goes straight to DbLogic with the table name and
                            // FieldId as the key column, so no tCZBackRecordManager is created on
                            // this path; the name is then reset to the entity table name.
                            dt.TableName = tCZBackRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; recordCount's value is then irrelevant because
                            // the method throws.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed whether or not paging succeeded.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler for user-center failures and rethrown paging failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released last.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only after a successful paged query.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The table holds one page, while recordCount carries the total count produced by
            // DbLogic.
            return dt;
        }
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>返回实体</returns>
        public tCZBackRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Single-entity lookup by primary key; timing is recorded only for successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null id concatenates as empty text, so the log never throws on it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01，获取实体 Id：" + id);
            // Starts null; the method returns exactly what manager.GetEntity gives back, because
            // every other path throws.
            tCZBackRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log is written before the lookup, so every attempt is recorded
                    // even when the lookup fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the entity read.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed on both paths.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler for user-center failures and rethrown read failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed last.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's entity unchanged.
            return entity;
        }
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回实体</returns>
        public tCZBackRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Lookup by code instead of by primary key; otherwise the same connection and logging
            // sequence as GetEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null code logs as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode，获取实体 Code：" + code);
            // Replaced by manager.GetEntityByCode's return value on success.
            tCZBackRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log that records this lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the code lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown outward.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing closed only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns whatever the manager found for the code.
            return entity;
        }

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a primary key from a code through the generic single-column lookup rather
            // than a dedicated manager method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the code being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode，" + "根据 Code：" + code + "，获取 Id");
            // Assigned only by the manager lookup of FieldId where FieldCode equals code; every
            // other path ends in a throw, which is why the compiler accepts it without an initial
            // value.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // User-center connection for the access log written before the lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the code-to-Id lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperty(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldCode, code), tCZBackRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the FieldId value read for the given code.
            return value;
        }

        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same pattern as GetIdByCode with FieldName as the target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the code being looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode，" + "根据 Code：" + code + "，获取 Name");
            // Assigned only by the lookup of FieldName where FieldCode equals code; other paths
            // throw.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the name lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperty(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldCode, code), tCZBackRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the FieldName value for the code.
            return value;
        }

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>返回Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads FieldName by primary key; the parameter is named Id with a capital letter but
            // is used like id elsewhere.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the Id being looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById，" + "根据 Id：" + Id + "，获取 Name");
            // Assigned by the lookup of FieldName where FieldId equals Id.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperty(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldId, Id), tCZBackRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the FieldName value found for the Id.
            return value;
        }

        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any one column by primary key; targetField is passed to the manager as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs both the Id and the requested column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Set from a single FieldId condition, so this overload gives the same result as
            // GetProperty02 called with (FieldId, id).
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperty(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the targetField value for the row with this Id.
            return value;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column for a single field-value condition supplied by the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // KeyValuePair is a struct and never null, but parameter.Value.ToString() throws
            // NullReferenceException when Value is null, before any database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only from the manager lookup.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's value for the condition and target column.
            return value;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column for a list of field-value conditions passed to the manager
            // unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The condition list is rendered by ParametersToString for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only from the manager lookup.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's value for the condition list.
            return value;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates one row by Id; unlike the reads, no access-log entry is written before the
            // work, only one after a successful update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the Id and the column-value pairs to set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's affected-row count for this single Id.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first so the access log after the
                    // update and any exception log can use it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the update; no transaction is opened for
                            // this single-row write.
                            businessDbHelper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(businessDbHelper, userInfo);
                            // Built from id and parameters before SetProperty runs, so whatever it
                            // reads from the stored row reflects the values before this update.
                            string modifyLog = manager.GetUpdateLog(id, parameters);
                            // Performs the update for exactly this Id.
                            result = manager.SetProperty(id, parameters);
                            // 记录访问日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + modifyLog);
                        }
                        catch (Exception ex)
                        {
                            // When the update throws, no access entry is written, only this
                            // exception log.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the row count reported by the manager.
            return result;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">更新条件</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds a record through a single condition, then updates it by its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString is used for both the single condition and the list of new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Holds the affected-row count for the resolved Id.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so logging is available after the update.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction in this overload.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Resolves one Id from whereParameter, so when several rows match the
                            // condition only the Id that GetProperty returns is changed.
                            string id = manager.GetProperty(whereParameter, tCZBackRecordEntity.FieldId);
                            // Change description built before the update, from the resolved Id.
                            string modifyLog = manager.GetUpdateLog(id, parameters);
                            // Updates that one Id.
                            result = manager.SetProperty(id, parameters);
                            // 记录访问日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + modifyLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown; no access entry is written for a failed
                            // attempt.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count for the single resolved Id.
            return result;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of conditions, one Id at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs both the condition list and the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Running total of affected rows over all matching Ids.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; one access entry is written per updated Id.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is opened in this overload, unlike SetProperty04 and
                            // SetProperty05.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // All matching Ids are fetched before any update; an empty result
                            // leaves the total at 0 and writes no access entry.
                            string[] ids = manager.GetProperties(whereParameters, tCZBackRecordEntity.FieldId);
                            // Each update stands alone, so if one throws, rows updated earlier in
                            // this loop keep their changes and the remaining Ids are skipped.
                            foreach (string id in ids)
                            {
                                // Change description taken per Id before that Id is updated.
                                string modifyLog = manager.GetUpdateLog(id, parameters);
                                // Adds each row count; three matching Ids that each report 1 give
                                // a total of 3.
                                result += manager.SetProperty(id, parameters);
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + modifyLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count across all matching Ids.
            return result;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameter">设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column on every row selected by a field name and a set of values, inside
            // one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join on the object array uses each element's text form; a null values array
            // throws ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; per-Id access entries go through this connection, outside the
                    // business transaction.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection that the transaction below belongs to.
                            helper.Open(BusinessDbConnection);
                            // Begun before the Id lookup so the lookup and every update run in the
                            // same transaction.
                            helper.BeginTransaction();
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Ids of the rows selected by name and values.
                            string[] ids = manager.GetProperties(name, values, tCZBackRecordEntity.FieldId);
                            // Updates each resolved Id in turn.
                            foreach (string id in ids)
                            {
                                // Single-pair overload of GetUpdateLog, built before the update.
                                string modifyLog = manager.GetUpdateLog(id, parameter);
                                // Adds this Id's row count to the total.
                                result += manager.SetProperty(id, parameter);
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + modifyLog);
                            }
                            // Committed only after every Id was updated, so changes become
                            // permanent all together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business changes; access entries already written through
                            // the user-center connection are not part of this transaction and
                            // remain.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released after commit or rollback.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the total across all Ids.
            return result;
        }

        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04 but sets several columns, and can take Ids directly instead of
            // looking them up.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null values array throws ArgumentNullException here; a null name just logs as
            // empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the per-Id access entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection carrying the transaction.
                            helper.Open(BusinessDbConnection);
                            // One transaction covers the optional lookup and all updates.
                            helper.BeginTransaction();
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // Lowering makes the test case-insensitive, so "id", "ID" and "Id" all
                            // skip the lookup; a null name throws NullReferenceException here,
                            // inside the try, so the catch rolls back.
                            if (name.ToLower() != "id")
                            {
                                // Any other field name is resolved to Ids by querying rows
                                // selected by name and values.
                                ids = manager.GetProperties(name, values, tCZBackRecordEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes an Id via ToString, with nulls kept as null;
                                // values {12, "ab", null} become {"12", "ab", null}, and the null
                                // entry is still passed to GetUpdateLog and SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Updates each Id with the same column-value list.
                            foreach (string id in ids)
                            {
                                // Change description built per Id before its update.
                                string modifyLog = manager.GetUpdateLog(id, parameters);
                                // Adds this Id's row count.
                                result += manager.SetProperty(id, parameters);
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + modifyLog);
                            }
                            // Committed after the last Id.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update in this call; access entries already written
                            // remain.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the total across all Ids.
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id 列表</param>
        /// <param name="updateField">字段</param>
        /// <param name="updateValues">值列表</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column on many rows, with a different value per row matched by position.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the log before any check, so a null ids or updateValues
            // throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the start entry below.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Start marker written before any update, in addition to the per-Id entries in
                    // the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the batch.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // ids[i] is paired with updateValues[i]; ids {"a","b"} with values
                            // {"1"} fail here before any row changes, while {"a","b"} with
                            // {"1","2"} set a to 1 and b to 2.
                            if (ids.Length != updateValues.Length)
                            {
                                // The error message states that the key array and the value array
                                // differ in count.
                                Exception exp = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here, then again by the inner and the outer catch as it
                                // propagates.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exp);
                                throw exp;
                            }
                            // Begun after the length check and covering every update in the loop.
                            helper.BeginTransaction();
                            // Position into updateValues, advanced in step with the foreach over
                            // ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The value is wrapped as a single pair for updateField and the
                                // change description is built before the update.
                                string modifyLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Updates this Id with its matching value and adds the row count.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + modifyLog);
                                // Moves to the value for the next Id.
                                index += 1;
                            }
                            // Committed after all pairs were applied.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made so far in this batch.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the total across all Ids.
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code 列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段数值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Sets one column on rows selected by code, with a different value per code matched by
            // position.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the log, so a null codes or updateValues throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; this method writes no start entry, only per-code entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the batch.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // One transaction over all per-code updates.
                            helper.BeginTransaction();
                            // Unlike SetBatchProperties, lengths are not compared first: an
                            // updateValues shorter than codes throws IndexOutOfRangeException
                            // partway through and the catch rolls back, while values beyond
                            // codes.Length are ignored.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates by code through the manager's condition overload without
                                // resolving Ids or building a change description; the access entry
                                // records code, field and new value instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Moves to the value for the next code.
                                index += 1;
                            }
                            // Committed after every code was processed.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates in this batch.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the total across all codes.
            return result;
        }

        /// <summary>
        /// 取得多个属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">值集</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>取得多个属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row selected by a field name and a set of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null values array throws ArgumentNullException while building this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only from the manager lookup.
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's array for the target column.
            return value;
        }

        /// <summary>
        /// 取得多个属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>取得多个属性值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Reads one column from every row matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Condition list rendered by ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only from the manager lookup.
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the access log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // 调用业务逻辑方法
                            value = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's array.
            return value;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增的编号</returns>
        public string Add(BaseUserInfo userInfo, tCZBackRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and reports a status code and message alongside the returned key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
            // Replaced by AddEntity's return value, which is also written into the access entry.
            string result = string.Empty;
            // statusCode is cleared up front; statusMessage is assigned only on the success path,
            // which the compiler accepts because every failure path ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; the access entry is written only after the insert succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the insert; no transaction for a single
                            // entity.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // The manager performs the insert and returns the new record's key as
                            // text.
                            result = manager.AddEntity(entity);
                            // Fixed to OKAdd once AddEntity returns without throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up through the manager for that status
                            // code.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 记录访问日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown; no access entry is written for a failed
                            // insert.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the key produced by AddEntity.
            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tCZBackRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and reports a status code and message alongside the row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
            // Holds UpdateEntity's row count.
            int result = 0;
            statusCode = string.Empty;
            // Filled from GetUpdateLog before the update and appended to the access entry.
            string modifyLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; the access entry follows a successful update.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the update; no transaction for a single
                            // entity.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Built from the incoming entity before UpdateEntity writes it, so any
                            // comparison with the stored row sees the old values.
                            modifyLog = manager.GetUpdateLog(entity);
                            // Performs the update and keeps the manager's row count.
                            result = manager.UpdateEntity(entity);
                            // OKUpdate is set whenever UpdateEntity returns, including when it
                            // reports 0 rows.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message looked up for that status code.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 记录访问日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + modifyLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the row count reported by UpdateEntity.
            return result;
        }

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>执行状态码</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one record deleted by primary key through the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the Id; a null id logs as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01，Id（" + id + "）");
            // Holds the manager's return value.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access entry is written before the change, so attempts are recorded even
                    // if the deletion fails, unlike SetDeletedByCode.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction for this single call.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // The manager's return value is passed through unchanged.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result.
            return result;
        }

        /// <summary>
        /// 置删除标志02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>执行状态码</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks records deleted by a single field-value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException here, before any database
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Holds the manager's return value.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The same condition text is recorded in the access entry before the change.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the change.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // The condition goes to the manager as given.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result.
            return result;
        }

        /// <summary>
        /// 置删除标志03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件集</param>
        /// <returns>执行状态码</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks records deleted by a list of field-value conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Condition list rendered by ParametersToString for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Holds the manager's return value.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Access entry with the same rendered conditions, written before the change.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction here.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // The list goes to the manager unchanged.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result.
            return result;
        }

        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>执行状态码</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks records deleted by code, reusing the single-condition path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the code.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode，Code（" + code + "）");
            // Holds the manager's return value.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; here the access entry is written only after success, so a
                    // failed attempt leaves just the exception log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection; no transaction here.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Builds a FieldCode condition, the same call SetDeleted02 makes when
                            // given (FieldCode, code).
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldCode, code));
                            // 记录访问日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result.
            return result;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <returns>新增的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tCZBackRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts many entities in one transaction and returns a single key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log line does not include the entities or their count.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");
            // Overwritten on each insert, so it ends as the key of the last entity.
            string result = string.Empty;
            // Cleared up front; statusMessage is set only on success.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; one access entry is written per inserted entity.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection carrying the transaction.
                            helper.Open(BusinessDbConnection);
                            // One transaction over all inserts, so a failing entity rolls back the
                            // ones inserted before it.
                            helper.BeginTransaction();
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            foreach (tCZBackRecordEntity entity in entities)
                            {
                                // With three entities whose inserts return "a", "b" and "c", the
                                // method returns "c"; an empty array leaves string.Empty.
                                result = manager.AddEntity(entity);
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop, even when the array is empty.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message looked up before the commit, so a failure here also rolls
                            // back the inserts.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All inserts become permanent together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert in this batch; access entries already
                            // written remain.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns only the last key produced.
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCZBackRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates many entities in one transaction and sums the row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log line does not include the entities.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");
            // Running total of UpdateEntity counts.
            int result = 0;
            // Cleared up front; statusMessage is set only on success.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; one access entry per updated entity.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection carrying the transaction.
                            helper.Open(BusinessDbConnection);
                            // One transaction over every update in the array.
                            helper.BeginTransaction();
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Updated in array order; an empty array gives 0 with OKUpdate.
                            foreach (tCZBackRecordEntity entity in entities)
                            {
                                // Change description built per entity before its update.
                                string modifyLog = manager.GetUpdateLog(entity);
                                // Adds each entity's row count; two entities reporting 1 and 0
                                // give 1.
                                result += manager.UpdateEntity(entity);
                                // 记录访问日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + modifyLog);
                            }
                            // Set after the loop regardless of the total.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Looked up before the commit, so a failure here also rolls back.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All updates become permanent together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in this batch.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号List</param>
        /// <returns>执行状态码</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks many records deleted by primary key with one manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null ids array throws ArgumentNullException while building this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Holds the manager's return value.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // A single access entry listing every Id is written before the change.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 记录访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    // 开启数据库
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection carrying the transaction.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // Begun right before the single SetDeleted call, grouping whatever
                            // statements that call issues.
                            helper.BeginTransaction();
                            // The whole Id array goes to the manager at once.
                            result = manager.SetDeleted(ids);
                            // Committed when the manager returns.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the deletion; the access entry written before it remains.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result.
            return result;
        }

        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号List</param>
        /// <returns>执行状态码</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then marks those Ids deleted in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null codes array throws ArgumentNullException while building this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Holds the manager's return value.
            int result = 0;
            // Declared here but assigned and used only inside the business block.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first; the access entry is written after the commit.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(DotNet.Utilities.BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the lookup and the deletion.
                            helper.Open(BusinessDbConnection);
                            // 创建逻辑处理对象
                            tCZBackRecordManager manager = new tCZBackRecordManager(helper, userInfo);
                            // The Id lookup runs before BeginTransaction, so it is outside the
                            // transaction.
                            ids = manager.GetProperties(tCZBackRecordEntity.FieldCode, codes, tCZBackRecordEntity.FieldId);
                            // Covers only the deletion call below.
                            helper.BeginTransaction();
                            // Passes all resolved Ids in one call.
                            result = manager.SetDeleted(ids);
                            // Committed before the access entry is written, so only completed
                            // deletions are recorded, listed by resolved Ids rather than by codes.
                            helper.CommitTransaction();
                            // 记录访问日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion; a failed call leaves no access entry
                            // because that write comes after the commit.
                            helper.RollbackTransaction();
                            // Logged after the rollback.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result.
            return result;
        }
    }
}
