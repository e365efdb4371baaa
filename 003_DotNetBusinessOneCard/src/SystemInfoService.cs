/*
 * Exposes the SystemInfo table as service operations that read, add, update and flag rows as
 * deleted. Each public method opens a user-center connection, used for audit entries and exception
 * records, and inside it a business connection, on which a SystemInfoManager does the actual work;
 * the paged query calls DbLogic directly instead. Every method follows one shape: StartDebug, a
 * LogUtil text trace, nested using/try/catch/finally blocks that close the business helper before
 * the user-center helper, then EndDebug and the return. Reads add their audit entry before
 * querying, while most writes add it after the change, with a description from GetUpdateLog.
 * Several multi-row writes run inside a business-database transaction that is committed at the end
 * and rolled back in the inner catch.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 系统信息。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class SystemInfoService : MarshalByRefObject, ISystemInfoService, ISystemInfoServiceAuto
    {

        /// <summary>
        /// Service label passed as the service argument to every BaseLogManager.Instance.Add call
        /// in this class and embedded in most of the LogUtil trace lines; it is never reassigned.
        /// </summary>
        string serviceName = "SystemInfo";

        /// <summary>
        /// 用户中心数据库连接。
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接。
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 共用的服务

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表01
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值数组</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug records the start of this call for the calling user and method, and
            // returns a marker that EndDebug takes back just before the return; because EndDebug
            // sits after the using blocks, it runs only when no exception has escaped.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Plain text trace of the request, written before any database work; the values are
            // comma-joined, so fieldName Code with values {A, B} is written as Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the SystemInfo table name; it is replaced by the
            // manager's result on success, and every failure path throws, so this empty
            // placeholder is never what a caller receives.
            DataTable dt = new DataTable(SystemInfoEntity.TableName);
            // The user-center helper is created first and disposed last; it carries the audit
            // entry and any exception record, while the business helper nested inside it carries
            // the query itself.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try spans the whole user-center side, including all the nested
                // business work, and its finally is what closes the user-center connection.
                try
                {
                    // This connection has to be open before BaseLogManager or BaseExceptionManager
                    // can use the helper, so the Open comes first in the try.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry for this read is added before the query runs, so it is
                    // recorded even when the query that follows fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper exists only inside this block and is disposed before the
                    // user-center helper, so the two connections are open together only while the
                    // query runs.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // A fresh manager is built per call, bound to this call's business
                            // helper and the calling user; it is not kept anywhere, since the
                            // helper it uses is closed in the finally below.
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Selects rows whose fieldName value is one of values and orders them
                            // by the sort-code column; unlike the other two GetDataTable
                            // overloads, the caller has no say over the order here.
                            dt = systemInfoManager.GetDataTable(fieldName, values, SystemInfoEntity.FieldSortCode);
                            // The name is set again after the query so the returned table carries
                            // the SystemInfo table name whatever the manager produced; a DataTable
                            // needs a non-empty TableName to be serialized.
                            dt.TableName = SystemInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business side are recorded through the user-center
                            // helper, which is still open here because it is closed only in the
                            // outer finally.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after recording so the caller still sees the failure; the
                            // finally below closes the business connection before control leaves
                            // this block.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike; the enclosing using then
                            // disposes the helper as well.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures raised on the user-center side of this method, such as
                    // opening that connection or writing the audit entry, records them and
                    // rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed only after the business block has
                    // finished, since the inner catch relies on it for recording errors.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's table under the SystemInfo table name.
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表02
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">输出列，为空则为全部列 * </param>
        /// <param name="whereSql">条件Sql 和 值</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Timing marker for this overload, handed back to EndDebug once both connections are
            // closed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace records selectField, whereSql and sort exactly as passed, before the sort
            // default below is applied, so a null sort shows up as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column: sort "" becomes
            // SystemInfoEntity.FieldSortCode, while a value such as "Name desc" is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = SystemInfoEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(SystemInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit entry is written, for the same reason as in the
                    // first overload: both the log manager and the exception manager use this
                    // helper.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label is this overload's own operation name, so entries from the
                    // three GetDataTable overloads can be told apart in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection string comes from the readonly field
                            // captured from BaseSystemInfo when this service instance was
                            // constructed.
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // selectField and whereSql go to the manager as given, with sort
                            // already resolved; per the parameter docs a null selectField means
                            // every column.
                            dt = systemInfoManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload, so all three
                            // overloads hand back identically named tables.
                            dt.TableName = SystemInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded through the still-open user-center helper before the
                            // rethrow.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw.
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
                    // Closes the user-center connection last, after the business block and its
                    // error handling are done.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The table is returned only on the success path; any failure has already been
            // rethrown.
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表03
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">输出列，为空则为全部列 * </param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timing marker for the parameter-list overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for the trace, so
            // the conditions appear in the log without the caller formatting them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: a null or empty sort becomes the sort-code
            // column before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = SystemInfoEntity.FieldSortCode;
            }
            // Placeholder table, replaced by the manager's result when the query succeeds.
            DataTable dt = new DataTable(SystemInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is written before the business connection is even opened, so a
                    // failure to connect still leaves a record that the read was attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The manager takes the column list first and the conditions second,
                            // which is the reverse of this service method's parameter order; keep
                            // this in mind when changing either signature.
                            dt = systemInfoManager.GetDataTable(selectField, parameters, sort);
                            // Renamed so the result matches the other GetDataTable overloads.
                            dt.TableName = SystemInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failure recorded against the calling user before it
                            // propagates.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed before the outer block's error handling
                            // or its finally runs.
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
                    // User-center connection closed after the business one.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the renamed table once both connections are closed and EndDebug has run.
            return dt;
        }
        #endregion


        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 取分页数据表

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">输出列，为空则为全部列 * </param>
        /// <param name="sort">分页条件：排序</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="recordCount">输出：记录数</param>
        /// <param name="whereSql">分页条件：Where</param>
        /// <param name="group">分组</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timing marker for the paged query.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace labels this operation 01 and records selectField, whereSql, sort and
            // pageIndex; pageSize and group are not written to it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder replaced by the page returned from DbLogic.
            DataTable dt = new DataTable(SystemInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label uses the same 01 name as the trace above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No SystemInfoManager is built in this method; the open business
                            // helper goes straight to DbLogic.
                            dbHelper.Open(BusinessDbConnection);
                            // DbLogic receives the table name, the Id column, and the caller's
                            // sort, page index, page size, column list, where text and group text;
                            // no default sort is applied here, so sort reaches DbLogic exactly as
                            // passed. recordCount is filled only by this call, and since every
                            // other path out of the method throws, a normal return always has it
                            // set.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, SystemInfoEntity.TableName, SystemInfoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The page is renamed to the SystemInfo table name like every other
                            // DataTable this service returns.
                            dt.TableName = SystemInfoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Paging failures are recorded through the user-center helper before
                            // being rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed regardless of whether the page was
                            // fetched.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the single page; the total across all pages travels separately in
            // recordCount.
            return dt;
        }
        #endregion

        #region public SystemInfoEntity GetEntity(BaseUserInfo userInfo, string id) 取实体01
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键</param>
        /// <returns>取实体</returns>
        public SystemInfoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing marker for the lookup by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The requested Id is written to the trace before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // reval starts null and is replaced only by the manager's result; an exception skips
            // the return entirely.
            SystemInfoEntity reval = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the lookup is written before the entity is read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The manager resolves the primary key to a SystemInfoEntity; what
                            // this method returns is exactly that result, with nothing added.
                            reval = systemInfoManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after recording so callers get the fault rather than a null
                            // entity.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path out of the lookup.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned as the manager produced it.
            return reval;
        }
        #endregion

        #region public SystemInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code) 取实体02
        /// <summary>
        /// 取实体02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">对象编号</param>
        /// <returns>实体</returns>
        public SystemInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timing marker for the lookup by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace names the method GetEntityByCode even though the audit label below uses a
            // Chinese description.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts null and is overwritten only by the manager's result.
            SystemInfoEntity reval = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This audit label differs from the trace wording above, so searching the
                    // audit log requires this text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The code value goes straight to the manager's code lookup, with no
                            // trimming or checks in this method.
                            reval = systemInfoManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown; nothing is returned on failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the entity found by code.
            return reval;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 取Id
        /// <summary>
        /// 取  Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timing marker for resolving a code to its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts this because every path that reaches
            // the return passes through the assignment below, and all others throw.
            string reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup; its label text is kept as it stands.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Looks up the row whose code column equals code and reads back its Id
                            // column, so the result is whatever single string the manager's
                            // GetProperty yields for that pair.
                            reval = systemInfoManager.GetProperty(new KeyValuePair<string, object>(SystemInfoEntity.FieldCode, code), SystemInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Lookup failures are recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the Id string obtained by code.
            return reval;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 取名称
        /// <summary>
        /// 取  Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timing marker for resolving a code to its name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only on the success path, as in GetIdByCode.
            string reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is written before the business lookup; the label reuses the
                    // wording of the GetNameById entry, so the two are not distinguished by label
                    // alone.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Same lookup as GetIdByCode with the target column switched from Id
                            // to Name: the condition is code column = code, the value read back is
                            // the name column.
                            reval = systemInfoManager.GetProperty(new KeyValuePair<string, object>(SystemInfoEntity.FieldCode, code), SystemInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded through the user-center helper and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the name string found for the code.
            return reval;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 取Name
        /// <summary>
        /// 取  Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timing marker for resolving an Id to its name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is spelled Id with a capital letter; it is the primary key value being
            // looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup, using the same label as
                    // GetNameByCode.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Condition is Id column = Id, and the value read back is the name
                            // column; this pairs with GetIdByCode, which goes from code to Id.
                            reval = systemInfoManager.GetProperty(new KeyValuePair<string, object>(SystemInfoEntity.FieldId, Id), SystemInfoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown so the caller sees the failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the name found for the Id.
            return reval;
        }
        #endregion
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)  获取属性01
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标属性</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timing marker for the general single-value read by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace records both the key and the requested column name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // targetField is any column name the caller supplies and is passed
                            // through unchanged; the condition is always the Id column equal to
                            // id.
                            reval = systemInfoManager.GetProperty(new KeyValuePair<string, object>(SystemInfoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Failures, including any the manager raises for the requested column,
                            // are recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the single column value as a string.
            return reval;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取属性02
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标属性</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timing marker for the single-value read by an arbitrary condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace writes the condition as Key=Value using the value's ToString, e.g. a pair
            // of Code and "A01" is written as Code=A01.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Both the condition pair and the target column are the caller's; this
                            // is the general form that GetIdByCode, GetNameByCode and GetNameById
                            // specialise with fixed columns.
                            reval = systemInfoManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded through the user-center helper and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the value read for the condition.
            return reval;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取属性03
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标属性</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Timing marker for the single-value read under several conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is turned into trace text by
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The manager receives every condition in the list at once along with
                            // the target column, and this method returns its single string result.
                            reval = systemInfoManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the value found under the combined conditions.
            return reval;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 根据Id设置属性
        /// <summary>
        /// 根据Id设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">属性参数</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timing marker for updating one row by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace carries the Id and every column/value pair about to be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 only if the manager reports 0; failures throw rather than return.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // For writes the audit entry is deferred until after the change, but this
                    // connection is still opened first so errors can be recorded.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, so whatever
                            // it reads from the stored row reflects the values before this update.
                            string log = systemInfoManager.GetUpdateLog(id, parameters);
                            // Writes every pair in parameters to the row with this Id and keeps
                            // the count the manager reports.
                            result = systemInfoManager.SetProperty(id, parameters);
                            // Audit entry is added only after the update returned, so a failed
                            // update leaves no entry, and the entry carries the Id together with
                            // the before-update description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded through the user-center helper and rethrown; no transaction
                            // is involved in this single-row update.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count reported by the manager.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Timing marker for updating the row picked by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders both the single condition and the update list
            // for the trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No audit entry is written before the work here; it follows the
                            // update.
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The condition is first resolved to a single Id string; this overload
                            // therefore updates one row, while SetProperty with a list of
                            // conditions updates every matching row.
                            string id = systemInfoManager.GetProperty(whereParameter, SystemInfoEntity.FieldId);
                            // The description is built against the resolved Id before the update
                            // changes it.
                            string log = systemInfoManager.GetUpdateLog(id, parameters);
                            // Updates the resolved row with every pair in parameters.
                            result = systemInfoManager.SetProperty(id, parameters);
                            // The audit entry records the resolved Id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count from the single update.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Timing marker for updating every row that matches a set of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace writes the conditions and the update pairs as text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Resolves the conditions to all matching Ids at once, before any row
                            // is changed, so the updates below cannot alter which rows were
                            // selected.
                            string[] ids = systemInfoManager.GetProperties(whereParameters, SystemInfoEntity.FieldId);
                            // Unlike the overloads that follow, this loop runs without a
                            // transaction on dbHelper.
                            foreach (string id in ids)
                            {
                                // Built per row before that row is updated.
                                string log = systemInfoManager.GetUpdateLog(id, parameters);
                                // result accumulates the count per Id, so three matching rows each
                                // reporting 1 give 3.
                                result += systemInfoManager.SetProperty(id, parameters);
                                // One audit entry per updated row, each with its own Id and
                                // description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the summed count across all matched rows.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameter">属性参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timing marker for updating, with one pair, every row whose column name has one of
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Values are comma-joined in the trace, e.g. name Code with {A, B} is written as
            // Code:A,B.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction starts on the business connection only; the audit
                            // entries in the loop go through userCenterDbHelper.
                            dbHelper.BeginTransaction();
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Resolves every row whose name column is one of values to its Id,
                            // inside the transaction.
                            string[] ids = systemInfoManager.GetProperties(name, values, SystemInfoEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Description built per row before that row changes.
                                string log = systemInfoManager.GetUpdateLog(id, parameter);
                                // Writes the single pair to this row and adds its count to result.
                                result += systemInfoManager.SetProperty(id, parameter);
                                // One audit entry per updated row.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Committed only after every row in the loop was updated; a failure
                            // anywhere goes to the catch instead.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business-side updates made so far before the error is
                            // recorded and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed after commit or rollback.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the total count across all rows updated in the committed transaction.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameters">属性参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timing marker for updating, with several pairs, every row whose column name has one
            // of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same trace shape as the single-pair overload, with the update list rendered by
            // ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Transaction on the business connection covers both the Id lookup and
                            // all the updates.
                            dbHelper.BeginTransaction();
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // name is compared with "id" after ToLower, so "Id" and "ID" also
                            // match; in that case values are taken as the Ids themselves with no
                            // lookup, each converted by ToString and nulls kept as null. For
                            // example name "Id" with values {5, "x"} gives ids {"5", "x"}, while
                            // name "Code" with the same values resolves Ids through GetProperties.
                            if (name.ToLower() != "id")
                                ids = systemInfoManager.GetProperties(name, values, SystemInfoEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each Id, however obtained, goes through the same describe, update
                            // and audit steps.
                            foreach (string id in ids)
                            {
                                string log = systemInfoManager.GetUpdateLog(id, parameters);
                                // Applies every pair to this row and adds its count to result.
                                result += systemInfoManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit follows the whole loop, so either all rows are updated or the
                            // rollback below undoes them on the business side.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Business updates rolled back before the error is recorded and
                            // rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the total count for the committed updates.
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">条件</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列对应的值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timing marker for writing one column with a different value per Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are comma-joined in the trace, Ids first and then the values for
            // updateField.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is written to the audit log before any row is touched, in
                    // addition to the per-row entries written later.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The two arrays are paired by position, so their lengths must match;
                            // the check runs before BeginTransaction, and a mismatch is recorded
                            // and thrown before any row is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex1 = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                                throw ex1;
                            }
                            // Transaction begins only after the length check has passed.
                            dbHelper.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids: with ids
                            // {"a", "b"} and updateValues {"1", "2"}, row a gets updateField = "1"
                            // and row b gets updateField = "2".
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same column/value pair is built twice, once for the
                                // description and once for the write, so both refer to the value
                                // at position i.
                                string log = systemInfoManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Adds each row's count to result, so two rows each reporting 1
                                // give 2.
                                result += systemInfoManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per row with its Id and description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // Commit only after every pair has been written.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every business-side write made in this call before the error
                            // is recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the summed count for all pairs.
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">条件编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列对应的值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timing marker for writing one column with a different value per code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are comma-joined in the trace in matching order.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The transaction starts right after the manager is built; no length
                            // check is made between codes and updateValues in this method.
                            dbHelper.BeginTransaction();
                            // i indexes updateValues in step with the loop over codes; an index
                            // past the end of updateValues throws, which reaches the catch and
                            // rolls back.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Here the row is chosen by the code column directly, with no Id
                                // lookup and no change description; the count returned for each
                                // code is added to result.
                                result += systemInfoManager.SetProperty(new KeyValuePair<string, object>(SystemInfoEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // The audit entry writes the code, the column and the new value
                                // instead of a before-update description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Committed after all codes are processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business-side writes before recording and rethrowing.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the total count over all codes.
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取列数组01
        /// <summary>
        /// 获取列数组01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">目标属性</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timing marker for reading one column from every row whose fieldName is in values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace writes the condition in SQL-like in (...) form together with the target
            // column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Returns the manager's array of targetField values for the rows whose
                            // fieldName is one of values; the Id lookups in the SetProperty
                            // overloads and BatchSetDeleteByCodes use this same manager call.
                            reval = systemInfoManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the array from the manager.
            return reval;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取列数组02
        /// <summary>
        /// 获取列数组02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标属性</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timing marker for reading one column from every row that meets a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The conditions are rendered as text for the trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] reval;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Returns the manager's targetField values for all rows meeting the
                            // combined conditions; SetProperty with a condition list uses the same
                            // call to find its Ids.
                            reval = systemInfoManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the array of column values.
            return reval;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, SystemInfoEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出状态描述</param>
        public string Add(BaseUserInfo userInfo, SystemInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing marker for inserting one entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the new row's Id once AddEntity returns; stays empty only until then.
            string reval = string.Empty;
            // statusCode is set to empty up front because it is an out parameter; statusMessage is
            // assigned only on the success path, which is allowed since every other path throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Inserts the entity and keeps the Id string the manager returns for
                            // it.
                            reval = systemInfoManager.AddEntity(entity);
                            // The status is set only after the insert returned; a failed insert
                            // throws instead of reporting a status.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from the status code through the manager.
                            statusMessage = systemInfoManager.GetStateMessage(statusCode);
                            // Audit entry added after the insert, carrying the new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + reval + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown; no transaction wraps this single insert.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the new Id.
            return reval;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, SystemInfoEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出状态描述</param>
        public int Update(BaseUserInfo userInfo, SystemInfoEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing marker for updating one entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int reval = 0;
            // Out parameter given a value up front; the real status is set after the update
            // succeeds.
            statusCode = string.Empty;
            // Change description is kept outside the try blocks and filled before the update.
            string strLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Built from the entity before UpdateEntity runs, so it is based on
                            // the stored row as it was.
                            strLog = systemInfoManager.GetUpdateLog(entity);
                            // Updates the row identified by the entity and keeps the count the
                            // manager reports.
                            reval = systemInfoManager.UpdateEntity(entity);
                            // Status set only after a successful update.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = systemInfoManager.GetStateMessage(statusCode);
                            // The audit entry combines the entity's Id with the before-update
                            // description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count reported by UpdateEntity.
            return reval;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)  按Id置删除标志
        /// <summary>
        /// 按Id置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timing marker for flagging one row deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int reval = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For this write the audit entry comes before the change, so an attempt is
                    // recorded even if flagging the row then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Passes the Id together with a literal false to the manager's
                            // SetDeleted and keeps the count it returns.
                            reval = systemInfoManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return reval;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 按条件置删除标志
        /// <summary>
        /// 按条件置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timing marker for flagging rows deleted by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is written as Key=Value using the value's ToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int reval = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the change, with the same Key=Value text as the
                    // trace.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The manager applies the delete flag to whatever rows the single
                            // condition matches; this overload passes no second argument.
                            reval = systemInfoManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return reval;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 按条件置删除标志
        /// <summary>
        /// 按条件置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timing marker for flagging rows deleted by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int reval = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the change, carrying the rendered condition list.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // The full condition list goes to the manager together with a literal
                            // false, the same second argument the by-Id overload passes.
                            reval = systemInfoManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return reval;
        }
        #endregion


        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号置删除标志
        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timing marker for flagging rows deleted by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int reval = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry here is deferred until the flag has been set.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Builds the condition code column = code and uses the
                            // single-condition SetDeleted, so it behaves like that overload with
                            // the column fixed.
                            reval = systemInfoManager.SetDeleted(new KeyValuePair<string, object>(SystemInfoEntity.FieldCode, code));
                            // Audit entry written only after SetDeleted returned, carrying the
                            // code.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return reval;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, SystemInfoEntity[] entities, out string statusCode, out string statusMessage) 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出状态描述</param>
        public string BatchAdd(BaseUserInfo userInfo, SystemInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing marker for inserting several entities.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so it ends up holding the Id of the last entity added;
            // with an empty array it stays string.Empty.
            string reval = string.Empty;
            // Out parameter given a value up front; the final status is set only after every
            // insert.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All inserts share one business-database transaction begun here.
                            dbHelper.BeginTransaction();
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            foreach (SystemInfoEntity entity in entities)
                            {
                                // Inserts one entity and keeps its new Id.
                                reval = systemInfoManager.AddEntity(entity);
                                // One audit entry per inserted entity, each with its own Id.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + reval + "）");
                            }
                            // The success status is reached only once the whole loop has run
                            // without throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = systemInfoManager.GetStateMessage(statusCode);
                            // Commit comes after the status is set; a failure in the commit still
                            // goes to the catch and the rollback.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this call on the business side before the
                            // error is recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the last inserted Id, not the full list.
            return reval;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, SystemInfoEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">输出状态</param>
        /// <param name="statusMessage">输出状态描述</param>
        public int BatchUpdate(BaseUserInfo userInfo, SystemInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing marker for updating several entities.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates the counts from each update.
            int reval = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All updates share one business-database transaction.
                            dbHelper.BeginTransaction();
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            foreach (SystemInfoEntity entity in entities)
                            {
                                // Description built from each entity before its update runs.
                                string log = systemInfoManager.GetUpdateLog(entity);
                                // Adds this entity's count to the total, so three entities each
                                // reporting 1 give 3.
                                reval += systemInfoManager.UpdateEntity(entity);
                                // One audit entry per entity with its Id and description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // Status set only after every entity was updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = systemInfoManager.GetStateMessage(statusCode);
                            // Commit is the last step in the success path.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call on the business side before
                            // recording and rethrowing.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return reval;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量设置删除标志
        /// <summary>
        ///  批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键数组</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timing marker for flagging several rows deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Ids are comma-joined in the trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int reval = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A single audit entry listing every Id is written before the change, rather
                    // than one entry per row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Transaction begins just before the single call that flags every Id.
                            dbHelper.BeginTransaction();
                            // The whole array goes to the manager in one call with a literal
                            // false, and its count is returned as is.
                            reval = systemInfoManager.SetDeleted(ids, false);
                            // Committed as soon as the manager call returns.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the flagging before the error is recorded and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return reval;
        }
        #endregion


        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 批量设置删除标志
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timing marker for flagging rows deleted by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int reval = 0;
            // Holds the Ids resolved from the codes; kept outside the blocks but used only inside
            // them.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            SystemInfoManager systemInfoManager = new SystemInfoManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, using the
                            // same GetProperties call as the list reads above.
                            ids = systemInfoManager.GetProperties(SystemInfoEntity.FieldCode, codes, SystemInfoEntity.FieldId);
                            // Only the flagging itself is inside the transaction.
                            dbHelper.BeginTransaction();
                            // Flags all resolved Ids in one call, the same way BatchSetDelete
                            // does.
                            reval = systemInfoManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids, not the codes that were passed in.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business side before recording and rethrowing.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count of rows flagged through their codes.
            return reval;
        }
        #endregion
        #endregion


    }
}
