/*
 * Serves locker operation records through a WCF service. Every public method follows the same
 * pattern. It starts a debug timer and writes a text log line. It then opens one helper on the
 * user-center database and a second helper on the business database, hands the real work to a
 * LockerOperRecordManager (or to DbLogic for paging) built on the business helper, and closes both
 * helpers in finally blocks. The user-center helper is used only for audit entries and exception
 * logging, and all record data moves through the business connection. Several multi-row writers
 * wrap their loop in a business-database transaction.
 */
using System;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 柜机操作记录
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LockerOperRecordService : MarshalByRefObject, ILockerOperRecordService,ILockerOperRecordServiceAuto
    {
        /// <summary>
        /// Label passed to every BaseLogManager audit entry in this class and repeated in most text
        /// log lines, so renaming it changes how this service's entries are grouped in the audit
        /// log. Nothing in this class reassigns it.
        /// </summary>
        private string serviceName = "LockerOperRecord";
        /// <summary>
        /// Connection string for the user-center database, copied from BaseSystemInfo when the
        /// instance is constructed. Each method opens it only to write audit entries and to log
        /// exceptions; no record data is read from it.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the locker operation records.
        /// Every manager call, DbLogic call and transaction in this class runs on a helper opened
        /// with it, and the helper type comes from BaseSystemInfo.BusinessDbType.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 外外键
        /// <summary>
        /// Returns the rows whose fieldName column matches the given values; the text log records
        /// the filter as "fieldName in (values)". Unlike the other overloads it takes no select
        /// list and no sort argument, and always orders by the sort-code column. For example,
        /// fieldName "Code" with values {"A1","A2"} is logged as "Code in (A1,A2)", and the
        /// matching rows come back in a table named after the entity table.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that is handed back to EndDebug just before the
            // return. If an exception escapes, control leaves the method before EndDebug, so no
            // end timing is recorded for failed calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // String.Join flattens the value array into a comma list for the text log only, so
            // values {"7","9"} are written as "in (7,9)". The array itself goes to the manager
            // unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Placeholder result that carries the entity table name. The manager's table replaces
            // it on success, and the name is then set again on the new table.
            DataTable myResult = new DataTable(LockerOperRecordEntity.TableName);
            // The outer helper uses the user-center database type, which can differ from the
            // business database type used by the inner helper. The using block disposes it after
            // the finally block has already called Close.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the audit entry on the next line and the exception
                    // logging in both catch blocks write through this helper, so it must stay open
                    // until the business work is finished.
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query runs, so an access
                    // record reaches the user-center log even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName,  "获取数据表01", MethodInfo.GetCurrentMethod());
                    // A fresh business helper is created on every call and nothing is shared
                    // between calls, so each request opens and closes its own pair of connections.
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection must be open before the manager is
                            // constructed, because the manager is given this helper and runs its
                            // queries through it.
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // The manager is tied to this call's business helper and user. It has
                            // to be created after Open and must not be used after the using block
                            // disposes the helper.
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // This overload fixes the order to the sort-code column and passes the
                            // caller's field name and value array straight through.
                            myResult = lockerOperRecordManager.GetDataTable(fieldName,values, LockerOperRecordEntity.FieldSortCode);
                            // The name is set again because the manager's table replaces the
                            // placeholder. A DataTable without a name cannot be serialized, which
                            // matters when the result is returned across the WCF boundary.
                            myResult.TableName = LockerOperRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are logged through the user-center helper,
                            // which is still open here, and the exception is then thrown on to the
                            // outer handler.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception lands in the outer catch, which passes it to
                            // LogException a second time before it leaves the method.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or threw, before control returns to the outer block.
                            bussinessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center database or writing the audit
                    // entry, and also every exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because exception logging in the
                    // inner block still writes through this connection.
                    dbHelper.Close();
                }
            }
            // EndDebug runs only on the success path and pairs with the marker captured at the
            // start of the method.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }

        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="selectField">要查询的字段列表，为空将查询所有字段</param>
        /// <param name="whereSql">where条件</param>
        /// <param name="sort">排序方式</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Captures the debug start marker; the same marker is passed to EndDebug after both
            // connections have been closed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log line joins the raw select list, where clause and sort, so null arguments
            // show up as empty text between the labels.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column, so a call that supplies
            // only a where clause still gets a fixed order. For example, sort "" becomes
            // LockerOperRecordEntity.FieldSortCode, while a caller-supplied sort is passed on
            // unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = LockerOperRecordEntity.FieldSortCode;
            }
            // Placeholder table that is overwritten by the manager's result on success; on failure
            // it is never returned because the exception propagates.
            DataTable myResult = new DataTable(LockerOperRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label "获取数据表02" tells this overload apart from the other two
                    // GetDataTable overloads in the user-center log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // selectField and whereSql are forwarded exactly as received. The doc
                            // comment says an empty selectField selects every column, and whereSql
                            // is handed to the manager as where text.
                            myResult = lockerOperRecordManager.GetDataTable(selectField, whereSql, sort);
                            // The entity table name is reapplied to the returned table so that it
                            // can be serialized, just as in the other table-returning methods.
                            myResult.TableName = LockerOperRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">where条件</param>
        /// <param name="selectField">要查询的字段列表，为空将查询所有字段</param>
        /// <param name="sort">排序方式</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Start marker for the debug timing of this overload, released by EndDebug only if no
            // exception escapes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only. The
            // list object itself is what the manager receives.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the where-text overload: a missing sort is replaced by the
            // sort-code column before the query is issued.
            if (String.IsNullOrEmpty(sort))
            {
                sort = LockerOperRecordEntity.FieldSortCode;
            }
            DataTable myResult = new DataTable(LockerOperRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The manager overload takes selectField before the condition list,
                            // which is the reverse of this method's own parameter order, so keep
                            // the two in step when changing signatures.
                            myResult = lockerOperRecordManager.GetDataTable(selectField, parameters, sort);
                            myResult.TableName = LockerOperRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 取分页数据表(...)
        /// <summary>
        /// 取分页数据表(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序方式</param>
        /// <param name="pageIndex">第几页，0为第一页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">要查询的字段列表，为空将查询所有字段</param>
        /// <param name="whereSql">where条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Start marker for the paging call; the page index is also written to the text log on
            // the next line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Holds the entity-named placeholder until DbLogic returns the page.
            DataTable myResult = new DataTable(LockerOperRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is recorded before paging runs, so every page request is
                    // logged even when the query fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic instead of the manager. It receives the
                            // table name and the Id column as the paging key, with sort passed as
                            // given; unlike the other overloads there is no fallback to the
                            // sort-code column. The doc comment gives pageIndex as zero-based, so
                            // page 0 with pageSize 20 asks for the first twenty matching rows.
                            // DbLogic fills recordCount with the total count. The out value is
                            // assigned only by this call, so if the call throws, the caller never
                            // receives it.
                            myResult = DbLogic.GetDataTableByPage(bussinessDbHelper, out recordCount, LockerOperRecordEntity.TableName, LockerOperRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The page table is renamed after the entity table in the same way as
                            // the full-table readers.
                            myResult.TableName = LockerOperRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public LockerOperRecordEntity GetEntity(BaseUserInfo userInfo, string id) 获取实体(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体(BaseUserInfo userInfo, string id)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="id">记录ID</param>
        /// <returns>实体</returns>
        public LockerOperRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start marker for fetching one entity by its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by whatever the manager returns for the id, which is
            // handed back to the caller unchanged.
            LockerOperRecordEntity myResult = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so reads of single records are
                    // logged even when they fail.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The manager resolves the id on the business connection. The returned
                            // object is not copied or checked here.
                            myResult = lockerOperRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public LockerOperRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按编号取实体(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体(BaseUserInfo userInfo, string code)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public LockerOperRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for fetching one entity by its code value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns; the result is passed back as is.
            LockerOperRecordEntity myResult = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The lookup is by the code column instead of the Id; the manager
                            // overload for codes does the work.
                            myResult = lockerOperRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public String GetIdByCode(BaseUserInfo userInfo, string code) 按编号取Id(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Id(BaseUserInfo userInfo, string code)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for resolving a code to its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without an initial value. Definite assignment still holds, because every
            // path that reaches the return passes through the manager call, and every other path
            // throws.
            String myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Builds a single condition on the code column and reads the Id column
                            // of the matching row as a string. For example, code "L-01" becomes
                            // the condition (Code, "L-01"), and the row's Id comes back as text.
                            myResult =  lockerOperRecordManager.GetProperty(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldCode, code), LockerOperRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public String GetNameByCode(BaseUserInfo userInfo, string code) 按编号取名称(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取名称(BaseUserInfo userInfo, string code)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for resolving a code to a name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            String myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, except that the target
                            // column is the name column, so the code is matched and the name is
                            // returned.
                            myResult =  lockerOperRecordManager.GetProperty(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldCode, code), LockerOperRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region public String GetNameById(BaseUserInfo userInfo, string Id) 按Id取名称(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 按Id取名称(BaseUserInfo userInfo, string Id)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="Id">记录ID</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Start marker for resolving an Id to a name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            String myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The condition is built on the Id column with the caller's Id, and
                            // the name column is the value read back.
                            myResult =  lockerOperRecordManager.GetProperty(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldId, Id), LockerOperRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region GetProperty 获取属性值(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性值(BaseUserInfo userInfo, string id, string targetField)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Start marker for reading one column of the record with the given id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            String myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The condition is fixed to the Id column, but targetField comes from
                            // the caller and is passed unchanged, so this overload can read any
                            // column the manager accepts.
                            myResult =  lockerOperRecordManager.GetProperty(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }

        /// <summary>
        /// 获取属性值(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Start marker for reading a column through a caller-supplied condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log line formats the condition as "Key=Value" using the value's ToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            String myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Both the condition and the target column are forwarded as received,
                            // so the caller chooses which column is matched and which column is
                            // read.
                            myResult =  lockerOperRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 获取属性值(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Start marker for reading a column through several conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            String myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The whole condition list goes to the manager in one call, and the
                            // result is a single string, not one value per match.
                            myResult =  lockerOperRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region SetProperty 更新属性值
        /// <summary>
        /// 更新属性值(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for updating one record's columns by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the value returned by the manager's SetProperty, and stays 0 if the call never
            // completes.
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point. Write methods like this one record
                    // their entry after the change, so that it can carry the change log.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the database reflects the row before the write. Swapping the two
                            // calls would log the already-updated state.
                            string oldLog = lockerOperRecordManager.GetUpdateLog(id, parameters);
                            // The update is not wrapped in a transaction; the manager applies it
                            // directly on the business connection.
                            myResult = lockerOperRecordManager.SetProperty(id, parameters);
                            // The audit entry is written after the update and carries the Id and
                            // the pre-update change text, so it appears only when the update did
                            // not throw.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + oldLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 更新属性值(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter,List<KeyValuePair<string, object>> parameters)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for updating a record located by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition and the updates are rendered with ParametersToString for the text
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The condition is resolved to one Id through GetProperty, which
                            // returns a single string. This overload therefore updates the record
                            // with that one Id; SetProperty03 uses GetProperties to reach every
                            // matching record.
                            string id = lockerOperRecordManager.GetProperty(whereParameter, LockerOperRecordEntity.FieldId);
                            // The change log is taken for the resolved Id before the write, so it
                            // is based on the values as they were before this update.
                            string oldLog = lockerOperRecordManager.GetUpdateLog(id, parameters);
                            // The update is keyed by the resolved Id, not by the original
                            // condition.
                            myResult =  lockerOperRecordManager.SetProperty(id, parameters);
                            // The audit entry names the resolved Id, which lets a reader of the
                            // log tie the change to one record even though the caller supplied a
                            // condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + oldLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 更新属性值(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,List<KeyValuePair<string, object>> parameters)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for updating every record matched by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // GetProperties returns the Id of every matching record. Each one is
                            // then updated separately with its own change log and audit entry. An
                            // empty array skips the loop and returns 0.
                            string[] ids =  lockerOperRecordManager.GetProperties(whereParameters, LockerOperRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string oldLog = lockerOperRecordManager.GetUpdateLog(id, parameters);
                                // Per-record counts are summed; for example, three matching Ids
                                // that each update one row return 3. These updates run without a
                                // transaction, so an exception partway through leaves the earlier
                                // records changed.
                                myResult += lockerOperRecordManager.SetProperty(id, parameters);
                                // One audit entry is written per Id, right after that record's
                                // update, with the change text captured just before it.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + oldLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 更新属性值(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="name">字段名</param>
        /// <param name="values">记录</param>
        /// <param name="parameter">参数</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Start marker for updating every record whose named column matches one of several
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join lists the matched values, and the single update pair is rendered with
            // ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the read and every
                            // per-record update share one transaction on the business helper. The
                            // catch below rolls all of them back if any step throws.
                            bussinessDbHelper.BeginTransaction();
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Collects the Id of each record whose name column equals any entry of
                            // values, for example name "Code" with values {"A","B"} yields the Ids
                            // of both records.
                            string[] ids = lockerOperRecordManager.GetProperties(name, values, LockerOperRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This overload takes a single update pair, so each record gets
                                // the same one column change.
                                string oldLog = lockerOperRecordManager.GetUpdateLog(id, parameter);
                                myResult += lockerOperRecordManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction, so they remain even if a later
                                // rollback undoes the updates.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + oldLog);
                            }
                            // The commit happens only after every Id has been updated. The summed
                            // count is returned only if the commit succeeds.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes all updates made in this call's transaction
                            // before the failure is logged and rethrown.
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 更新属性值(BaseUserInfo userInfo, string name, object[] values,List<KeyValuePair<string, object>> parameters)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="name">字段名</param>
        /// <param name="values">记录</param>
        /// <param name="parameters">参数</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for updating, in one transaction, every record whose named column
            // matches one of several values, with a list of column changes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // Everything from the Id resolution to the last update runs in one
                            // business transaction.
                            bussinessDbHelper.BeginTransaction();
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Filled by one of the next two branches. When name is "id" in any
                            // letter case, the values are turned into strings directly without a
                            // lookup, so name "ID" with values {12, null} gives {"12", null}. For
                            // any other name, GetProperties looks up the Id column of the matching
                            // records.
                            string[] ids = null;
                            //先获取后更新，否则，当修改 Id 的顺序将得不到更新的数据
                            if (name.ToLower() != "id") ids = lockerOperRecordManager.GetProperties(name, values, LockerOperRecordEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each resolved Id gets its own change log, update and audit entry, in
                            // the order the Ids were produced.
                            foreach (string id in ids)
                            {
                                string oldLog = lockerOperRecordManager.GetUpdateLog(id, parameters);
                                // Counts are summed across Ids, as in the other multi-record
                                // setters.
                                myResult += lockerOperRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + oldLog);
                            }
                            // The commit is reached only when every update succeeded. Any
                            // exception goes to the rollback in the catch instead.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback reverses every update made in this call. The audit
                            // entries already written through the user-center helper are not
                            // affected.
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion
        
        #region SetBatchProperties 批量更新属性值(BaseUserInfo userInfo, string[] ids,string updateField,string[] updateValues)
        /// <summary>
        /// 批量更新属性值(BaseUserInfo userInfo, string[] ids,string updateField,string[] updateValues)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="ids">ID数组</param>
        /// <param name="updateField">要更新的属性数组</param>
        /// <param name="updateValues">要更新的属性值数组</param>
        /// <returns>更新记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Start marker for assigning a different value of one column to each Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log pairs the Id list with the value list, both joined with commas, so the
            // positional match between them can be read from the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",",ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // Sum of the per-record update counts.
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // An opening audit entry is written before any update; per-record entries
                    // follow inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Each Id is paired by position with an entry of updateValues, so the
                            // two arrays must have the same length. A mismatch raises an exception
                            // before the loop, so no record is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                 Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                 BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                 throw ex;                                
                            }
                            // The transaction begins only after the length check has passed.
                            bussinessDbHelper.BeginTransaction();
                            // count is the shared index into updateValues and advances once per
                            // Id, so ids[i] receives updateValues[i]. For example, ids {"a","b"}
                            // with values {"1","2"} set updateField to "1" on record a and "2" on
                            // record b.
                            int count = 0;
                            foreach (string id in ids)
                            {
                                // The change log is built from the same single pair that is
                                // written on the next line, so the two always describe the same
                                // change.
                                string oldLog = lockerOperRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // The pair is rebuilt for the update. Each call changes only the
                                // one column named by updateField.
                                myResult += lockerOperRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + oldLog);
                                count++;
                            }
                            // All positional updates commit together, or the catch rolls them all
                            // back.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }

        /// <summary>
        /// 按编号批量更新属性值(BaseUserInfo userInfo, string[] codes,string updateField,string[] updateValues)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">要更新的属性数组</param>
        /// <param name="updateValues">要更新的属性值数组</param>
        /// <returns>更新记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Start marker for assigning a different value of one column to each record found by
            // its code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log joins the codes and the values by position, as in the Id-based variant.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The transaction starts once the manager exists, and covers every
                            // update in the loop.
                            bussinessDbHelper.BeginTransaction();
                            // Index into updateValues that advances with each code. No length
                            // check is made here, so if updateValues is shorter than codes,
                            // indexing past its end throws and the catch rolls back every update
                            // made so far.
                            int count = 0;
                            foreach (string code in codes)
                            {
                                // The update is matched directly on the code column through the
                                // manager's two-pair SetProperty. No Id lookup and no change log
                                // are produced in this variant.
                                myResult += lockerOperRecordManager.SetProperty(new KeyValuePair<string, object>(LockerOperRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // With no change log available, the audit entry records the code,
                                // the column and the new value instead.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[count]);
                                count++;
                            }
                            // The commit follows the loop, so either all code-based updates
                            // persist or none do.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region GetProperties 获取列数组
        /// <summary>
        /// 获取列数组(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName,string[] values, string targetField)
        {
            // Start marker for reading one column from every record whose field matches one of the
            // given values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The filter is logged in "field in (values)" form using String.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName+ " in (" + String.Join(",",values) + ")，获取列数组：" + targetField);
            String[] myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry precedes the read, as with the other readers.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The manager returns the target column of each matching record as a
                            // string array; the array is passed back unchanged.
                            myResult = lockerOperRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 获取列数组(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Start marker for reading one column from every record matched by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            String[] myResult;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is logged to the user-center audit log before it runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The condition list and the target column go to the manager in one
                            // call, and the resulting array is returned as is.
                            myResult =  lockerOperRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region Add 新增记录(BaseUserInfo userInfo,LockerOperRecordEntity entity)
        /// <summary>
        /// 新增记录(BaseUserInfo userInfo, LockerOperRecordEntity entity)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        public string Add(BaseUserInfo userInfo, LockerOperRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Start marker for inserting one record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Empty until AddEntity returns; on success it holds the new record's identifier.
            string myResult = string.Empty;
            // statusCode is preset to empty. statusMessage is assigned only inside the inner try,
            // which satisfies the out rule because every path that returns normally passes through
            // that assignment.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The string returned by AddEntity is treated as the new record's Id:
                            // it is returned to the caller and written into the audit entry.
                            myResult = lockerOperRecordManager.AddEntity(entity);
                            // The status code is the OKAdd enum name as text. The message is then
                            // looked up from that text by the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = lockerOperRecordManager.GetStateMessage(statusCode);
                            // The audit entry follows the insert and records the new Id, so only
                            // inserts that completed are logged.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + myResult + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region Update 更新记录(BaseUserInfo userInfo, LockerOperRecordEntity entity)
        /// <summary>
        /// 更新记录(BaseUserInfo userInfo, LockerOperRecordEntity entity)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        public int Update(BaseUserInfo userInfo, LockerOperRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Start marker for updating one whole record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int myResult = 0;
            statusCode = string.Empty;
            // Holds the change description taken before the update, for use in the audit entry.
            string strUpdateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // GetUpdateLog is called before UpdateEntity, so anything it reads
                            // from the database is read before the write.
                            strUpdateLog = lockerOperRecordManager.GetUpdateLog(entity);
                            // The update runs without a transaction. The manager's returned count
                            // becomes the method's result.
                            myResult = lockerOperRecordManager.UpdateEntity(entity);
                            // The status code is the OKUpdate enum name as text, and it is used to
                            // look up the message on the next line.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = lockerOperRecordManager.GetStateMessage(statusCode);
                            // The audit entry combines the entity's Id with the pre-update change
                            // text.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region SetDeleted 置删除状态(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态(BaseUserInfo userInfo, string id)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="id">记录ID</param>
        /// <returns>删除记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Start marker for flagging one record as deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry with the Id is written before the change, so an attempted
                    // deletion is logged even if the manager call fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The same false argument is passed in every two-argument SetDeleted
                            // call in this class. The count returned by the manager is the
                            // method's result.
                            myResult =  lockerOperRecordManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 置删除状态(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>删除记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Start marker for flagging records as deleted by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry records the condition as "Key=Value" before any change is
                    // made.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so that it
                            // can use the manager's array overload.
                            myResult = lockerOperRecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        /// <summary>
        /// 置删除状态(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>删除记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for flagging records as deleted by a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into the audit entry ahead of the
                    // change.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The condition list goes to the manager's list overload together with
                            // the same false argument used by the other flag calls.
                            myResult =  lockerOperRecordManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        
        /// <summary>
        /// 按编号置删除状态(BaseUserInfo userInfo, string code)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="code">编号</param>
        /// <returns>删除记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for flagging records as deleted by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The code is wrapped as a one-element condition array on the code
                            // column, so every record with that code is passed to the manager.
                            myResult = lockerOperRecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(LockerOperRecordEntity.FieldCode, code) });
                            // Unlike the other SetDeleted overloads, this one writes its audit
                            // entry after the change, so the entry appears only when the manager
                            // call succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region BatchAdd 批量新增记录(BaseUserInfo userInfo,LockerOperRecordEntity[] entities)
        /// <summary>
        /// 批量新增记录(BaseUserInfo userInfo,LockerOperRecordEntity[] entities)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        public string BatchAdd(BaseUserInfo userInfo, LockerOperRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Start marker for inserting several records.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string myResult = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert in the loop, so a failure on any
                            // entity rolls back the whole batch.
                            bussinessDbHelper.BeginTransaction();
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Entities are inserted in array order. An empty array skips the loop,
                            // and the method still reports OKAdd with an empty result.
                            foreach (LockerOperRecordEntity entity in entities)
                            {
                                // The result is overwritten on each pass, so only the Id of the
                                // last inserted entity is returned; the other Ids appear only in
                                // the audit entries.
                                myResult = lockerOperRecordManager.AddEntity(entity);
                                // One audit entry per inserted entity, each carrying the Id just
                                // returned.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + myResult + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = lockerOperRecordManager.GetStateMessage(statusCode);
                            // The status fields are set before the commit, but the caller sees
                            // them only if the commit succeeds, because a throw here ends in the
                            // rollback path.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region BatchUpdate 批量更新记录(BaseUserInfo userInfo, LockerOperRecordEntity[] entities)
        /// <summary>
        /// 批量更新记录(BaseUserInfo userInfo, LockerOperRecordEntity[] entities)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, LockerOperRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Start marker for updating several records.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int myResult = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // All updates in the batch share one business transaction.
                            bussinessDbHelper.BeginTransaction();
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // Each entity gets its change log, its update and its audit entry in
                            // turn. Counts are summed, so two entities that each update one row
                            // return 2.
                            foreach (LockerOperRecordEntity entity in entities)
                            {
                                // The change log is taken before that entity's update, as in the
                                // single-record Update.
                                string strUpdateLog =  lockerOperRecordManager.GetUpdateLog(entity);
                                myResult += lockerOperRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + strUpdateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = lockerOperRecordManager.GetStateMessage(statusCode);
                            // Commits all updates together after the status fields are set. A
                            // failure anywhere in the loop ends in the rollback below instead.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion

        #region BatchSetDelete 批量置删除状态(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态(BaseUserInfo userInfo, string[] ids)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="ids">记录ID数组</param>
        /// <returns>删除记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Start marker for flagging several records as deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids));
            int myResult = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists all Ids before the change is attempted.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",",ids));
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The transaction begins after the manager is built and wraps the one
                            // batch SetDeleted call.
                            bussinessDbHelper.BeginTransaction();
                            // All Ids are passed in one call with the same false argument used
                            // elsewhere, and the manager's count is returned.
                            myResult = lockerOperRecordManager.SetDeleted(ids, false);
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }

        /// <summary>
        /// 批量按编号置删除状态(BaseUserInfo userInfo, string[] codes)
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="codes">编号数组</param>
        /// <returns>删除记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Start marker for flagging several records as deleted by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",",codes));
            int myResult = 0;
            // Declared outside the helpers so the resolved Ids stay in scope for the audit entry.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            LockerOperRecordManager lockerOperRecordManager = new LockerOperRecordManager(bussinessDbHelper, userInfo);
                            // The codes are resolved to Ids before the transaction begins, so this
                            // lookup reads outside the transaction that performs the change.
                            ids = lockerOperRecordManager.GetProperties(LockerOperRecordEntity.FieldCode, codes, LockerOperRecordEntity.FieldId);
                            // The transaction covers only the batch SetDeleted call.
                            bussinessDbHelper.BeginTransaction();
                            // The resolved Ids, not the codes, are passed on. A code that matches
                            // no record contributes no Id and so changes nothing.
                            myResult =  lockerOperRecordManager.SetDeleted(ids, false);
                            bussinessDbHelper.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids instead of the codes the caller supplied.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",",ids));
                        }
                        catch (Exception ex)
                        {
                            bussinessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bussinessDbHelper.Close();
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return myResult;
        }
        #endregion
    }
}
