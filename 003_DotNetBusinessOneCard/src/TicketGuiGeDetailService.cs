/*
 * Exposes a WCF service that reads, adds, updates, soft-deletes and batch-edits rows of the ticket
 * specification detail table. Each public method wraps one or a few TicketGuiGeDetailManager
 * calls, or DbLogic for paging, in the same sequence: start a debug timer, write a text log line,
 * open a user-center connection for audit and exception records, open a separate business
 * connection for the data work, close both in finally blocks, then end the debug timer. The
 * methods that open a transaction do so only on the business connection; they commit after all
 * their steps and roll back on any exception. Across calls, the instance holds only the service
 * label and the two connection strings read when it is created.
 */
using System;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 单据-规格详细表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketGuiGeDetailService : MarshalByRefObject, ITicketGuiGeDetailService, ITicketGuiGeDetailServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager audit entry and written into most text log
        /// lines; nothing in this class reassigns it, although it is not readonly.
        /// </summary>
        private string serviceName = "TicketGuiGeDetail";
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is constructed, so a later change to
        /// BaseSystemInfo.UserCenterDbConnection does not reach an instance that already exists. It
        /// opens only the dbHelper connection, which writes audit and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Copied from BaseSystemInfo at construction, like the field above. It opens the helper
        /// connection that every manager, DbLogic call and transaction in this class works through.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug consumes just before the return. If
            // an exception escapes, EndDebug is never reached, so a failed call has no matching
            // end entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line is built before any connection opens, so a null userInfo (RealName) or
            // a null values array (string.Join throws ArgumentNullException) fails here without
            // touching either database. For values {"3","8"} the condition part reads "fieldName
            // in (3,8)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder that the manager's result replaces. It is returned as is only if no
            // exception occurs, and on that path it has already been replaced.
            DataTable dataTable = new DataTable(TicketGuiGeDetailEntity.TableName);
            // The user-center connection is opened first and closed last. The business connection
            // lives inside its scope, so both connections stay open at the same time while the
            // query runs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the business query, so it is recorded even
                    // when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second, independent helper for the business database. Nesting it inside
                    // dbHelper's scope means it is closed and disposed before dbHelper is.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Passes FieldSortCode as the ordering argument, so callers of this
                            // overload cannot choose the sort.
                            dataTable = ticketGuiGeDetailManager.GetDataTable(fieldName, values, TicketGuiGeDetailEntity.FieldSortCode);
                            // The table name is set again on the manager's table so callers always
                            // get the entity table name. Serializing a DataTable across the
                            // service boundary needs a non-empty TableName.
                            dataTable.TableName = TicketGuiGeDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // The exception is logged through the user-center connection and
                            // rethrown. The outer catch then receives the same exception and logs
                            // it a second time before rethrowing it to the caller.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs on success and on failure, before the using statement disposes
                            // the helper.
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Catches errors from opening the user-center connection or writing the audit
                    // row, as well as exceptions rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection whether or not the business work
                    // succeeded.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same debug-timer pairing as the other methods, with EndDebug reached only on
            // success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null selectField, whereSql or sort concatenate as empty text, so this line never
            // fails on them. Only a null userInfo throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null and empty sort are treated alike. For example, sort "" or null becomes
            // FieldSortCode, while sort "Id DESC" is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
            	sort = TicketGuiGeDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketGuiGeDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the query, as in the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // selectField and whereSql are passed to the manager as they arrive.
                            // When both are null, the select list and filter are whatever the
                            // manager uses for null.
                            dataTable = ticketGuiGeDetailManager.GetDataTable(selectField, whereSql, sort);
                            // Resets the table name on the result for the same serialization
                            // reason as the first overload.
                            dataTable.TableName = TicketGuiGeDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also receives inner exceptions after they have been logged once, so each
                    // failure produces two exception records.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Debug timer for this overload, paired with EndDebug on success only.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for the log line
            // only; the list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Defaults the sort to FieldSortCode when it is null or empty, matching the whereSql
            // overload.
            if (string.IsNullOrEmpty(sort))
            {
            	sort = TicketGuiGeDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketGuiGeDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit label "03" separates this overload from the other two GetDataTable
                    // entries in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The argument order differs from this method's signature: selectField
                            // comes first and the parameter list second, which selects the manager
                            // overload that takes conditions as key/value pairs.
                            dataTable = ticketGuiGeDetailManager.GetDataTable(selectField, parameters, sort);
                            // Gives the returned table the entity table name before it leaves the
                            // service.
                            dataTable.TableName = TicketGuiGeDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取数据表（分页）
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">取的字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>结果</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Debug timer for the paged query.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the page index goes into the log line, not the page size or group.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder replaced by DbLogic's result. recordCount has no value until DbLogic
            // sets it.
            DataTable dataTable = new DataTable(TicketGuiGeDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the page is fetched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Bypasses the manager and calls DbLogic directly with the table name
                            // and FieldId as the key column. Unlike the GetDataTable overloads,
                            // sort is not defaulted here, so a null or empty sort reaches DbLogic
                            // as given. recordCount is assigned only through this call; the
                            // compiler accepts that because every other path out of the method
                            // throws.
                            dataTable = DbLogic.GetDataTableByPage(helper, out recordCount, TicketGuiGeDetailEntity.TableName, TicketGuiGeDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Resets the table name so the paged result carries the entity table
                            // name like the unpaged results.
                            dataTable.TableName = TicketGuiGeDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public TicketGuiGeDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>structEntity</returns>
        public TicketGuiGeDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Debug timer for the single-entity read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null only until the manager returns; whatever GetEntity gives back, including
            // null, is returned unchanged.
            TicketGuiGeDetailEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the lookup, so a lookup by id is recorded
                    // even when it fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The id string goes to the manager as is. Neither this class nor its
                            // callers here check whether it is empty.
                            entity = ticketGuiGeDetailManager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public TicketGuiGeDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>structEntity</returns>
        public TicketGuiGeDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timer for the read by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null and is returned as the manager leaves it.
            TicketGuiGeDetailEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label for this read differs from the method name used in the text
                    // log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The lookup uses the code field instead of the key. If several rows
                            // share a code, which one is returned is decided inside the manager.
                            entity = ticketGuiGeDetailManager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timer for the id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned. The return is still legal because the only assignment is inside the
            // inner try, and every catch rethrows.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Builds a single condition Code = code and asks the manager for the
                            // Id column of the match. For code "A01", the condition pair is
                            // (FieldCode, "A01") and the target is FieldId.
                            id = ticketGuiGeDetailManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldCode, code), TicketGuiGeDetailEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timer for the name lookup by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the inner try, like the id lookup above.
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Same pattern as GetIdByCode, but it reads FieldName instead of
                            // FieldId.
                            name = ticketGuiGeDetailManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldCode, code), TicketGuiGeDetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Debug timer for the name lookup by key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Definitely assigned only on the success path; every failure rethrows.
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Shares its audit label with GetNameByCode, so the two are told apart in the
                    // audit log only by the recorded method.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The condition uses the key column: (FieldId, Id) with target
                            // FieldName.
                            name = ticketGuiGeDetailManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldId, Id), TicketGuiGeDetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取某字段值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">获取的字段名</param>
        /// <returns>对应的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Debug timer for the single-field read by key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Wraps the id into a FieldId condition and delegates to the manager.
                            // The KeyValuePair overload of this method does the same when called
                            // with (FieldId, id).
                            result = ticketGuiGeDetailManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取某字段值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">获取的字段名</param>
        /// <returns>对应的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Debug timer for the single-condition read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter is a struct and cannot be null, but parameter.Value can. A null Value
            // makes ToString throw NullReferenceException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The condition and target column are passed through unchanged.
                            // targetField is not checked against the entity's fields here.
                            result = ticketGuiGeDetailManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取某字段值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">获取的字段名</param>
        /// <returns>对应的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Debug timer for the multi-condition read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The manager combines the condition list and returns a single string
                            // for targetField.
                            result = ticketGuiGeDetailManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新某一字段
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对应条件的Id字段值</param>
        /// <param name="parameters">要更新的列，参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timer for the update by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Returned as 0 only if the code never reaches the assignment below without throwing,
            // which cannot happen, so in practice it holds the manager's affected-row count.
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written up front for updates. The audit entry below is
                    // written only after SetProperty succeeds, so failed updates leave only
                    // exception records.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The update log is built before SetProperty, so any row data it reads
                            // is still the pre-update state. Swapping these two lines would make
                            // it read the new values.
                            string log = ticketGuiGeDetailManager.GetUpdateLog(id, parameters);
                            // Updates the columns in parameters on the row with this id and
                            // returns the affected-row count.
                            count = ticketGuiGeDetailManager.SetProperty(id, parameters);
                            // The audit detail combines the id with the update log built before
                            // the change.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要更新的列，参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timer for the single-condition update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written before the update; it comes only after success.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The condition is first resolved to one id, because GetProperty
                            // returns a single string. Only that id is updated, even if the
                            // condition matches several rows; the list overloads below update
                            // every id they find.
                            string id = ticketGuiGeDetailManager.GetProperty(whereParameter, TicketGuiGeDetailEntity.FieldId);
                            // The update log is built for the resolved id before the change is
                            // applied.
                            string log = ticketGuiGeDetailManager.GetUpdateLog(id, parameters);
                            // Returns the affected count for that one id.
                            count = ticketGuiGeDetailManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要更新的列，参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timer for the multi-condition update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here. No transaction is begun on
                    // either connection in this overload.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Every row matching the condition list is resolved to its id before
                            // any update runs.
                            string[] ids = ticketGuiGeDetailManager.GetProperties(whereParameters, TicketGuiGeDetailEntity.FieldId);
                            // Each id is updated on its own call, and count sums the results. For
                            // example, three matching ids that each report 1 give a count of 3.
                            // With no transaction, rows updated before an exception keep their
                            // changes.
                            foreach (string id in ids)
                            {
                                // Built before each row's update, so it reflects that row's
                                // previous values.
                                string log = ticketGuiGeDetailManager.GetUpdateLog(id, parameters);
                                count += ticketGuiGeDetailManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">符合的值</param>
        /// <param name="parameter">要更新的列</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Debug timer for the update by field value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null values array throws ArgumentNullException here, before either
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here; the audit rows are written
                    // inside the loop below.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // per-row update run inside it.
                            helper.BeginTransaction();
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Finds the id of every row whose name column holds any of the given
                            // values.
                            string[] ids = ticketGuiGeDetailManager.GetProperties(name, values, TicketGuiGeDetailEntity.FieldId);
                            // Each id receives the same single column change. count sums the
                            // per-row results, so two matching rows that each report 1 give 2.
                            foreach (string id in ids)
                            {
                                // Uses the single-pair GetUpdateLog overload, matching the
                                // single-pair SetProperty below.
                                string log = ticketGuiGeDetailManager.GetUpdateLog(id, parameter);
                                count += ticketGuiGeDetailManager.SetProperty(id, parameter);
                                // Audit rows go through dbHelper, not through the helper that
                                // holds the transaction, so a rollback on helper does not remove
                                // them.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Committed only after every id has been updated.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back the business transaction before logging, so no partial
                            // batch stays applied.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">符合的值</param>
        /// <param name="parameters">要更新的列/值</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timer for the multi-column update by value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the single-column version, a null values array fails here, before either
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Wraps both the optional id lookup and all updates in one business
                            // transaction.
                            helper.BeginTransaction();
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            string[] ids = null;
                            // When name equals "id" in any letter case, the values are used as ids
                            // directly and no lookup runs; each value becomes its ToString and
                            // null stays null. For example, name "ID" with values {5, "9"} gives
                            // ids {"5", "9"}, while name "code" with values {"A"} looks up the
                            // matching ids. A null name makes ToLower throw inside the try, so the
                            // transaction is rolled back.
                            if (name.ToLower() != "id") ids = ticketGuiGeDetailManager.GetProperties(name, values, TicketGuiGeDetailEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Applies the whole parameter list to each id and sums the counts.
                            foreach (string id in ids)
                            {
                                string log = ticketGuiGeDetailManager.GetUpdateLog(id, parameters);
                                count += ticketGuiGeDetailManager.SetProperty(id, parameters);
                                // Audit rows are written on the other connection as each row
                                // succeeds, and are not part of the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Committed only once the loop has finished without an exception.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Any failure, including the null-name case above, undoes all updates
                            // made in this call.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新数据(对应)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">更新条件</param>
        /// <param name="updateField">列字段</param>
        /// <param name="updateValues">更新的值</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Debug timer for the paired batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues throws here before
            // anything opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other update methods, this one writes a start audit row before
                    // any work, so the attempt is recorded even if validation fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Built before the length check so the later steps can use it.
                            TicketGuiGeDetailManager manager = new TicketGuiGeDetailManager(helper, userInfo);
                            //批处理数据组
                            if (ids.Length != updateValues.Length)
                            {
                                // The check runs before BeginTransaction. For example, ids
                                // {"7","9"} with updateValues {"A"} fails here with nothing
                                // changed. The exception is logged here, logged again by the inner
                                // catch, and again by the outer catch.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Starts the transaction only after the arrays are known to have equal
                            // length.
                            helper.BeginTransaction();
                            // Index that pairs ids[i] with updateValues[i]. For ids {"7","9"} and
                            // values {"A","B"}, row 7 gets A and row 9 gets B.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Builds the update log from the single pair before the row
                                // changes.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Adds this row's affected count. An id that matches no row adds
                                // whatever the manager returns for that case.
                                count += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Audit rows are written through dbHelper after each row succeeds;
                                // the business rollback does not remove them.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // Advances the index in step with the foreach so the next id takes
                                // the next value.
                                i = i + 1;
                            }
                            // Committed once, after every pair has been applied.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Reached both for a length mismatch and for update failures; in the
                            // mismatch case, no transaction has been begun yet when this runs.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新数据(Code对应)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">更新条件</param>
        /// <param name="updateField">列字段</param>
        /// <param name="updateValues">更新的值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Debug timer for the paired batch update by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes or updateValues array throws here while the log text is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Starts the transaction after the manager is built. Every per-code
                            // update runs inside it.
                            helper.BeginTransaction();
                            // Index that pairs codes[i] with updateValues[i]. No length check is
                            // made here: if updateValues is shorter, updateValues[i] throws
                            // IndexOutOfRangeException, which triggers the rollback; extra
                            // trailing values are ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by a Code = code condition directly, without resolving
                                // ids first. For codes {"A01","A02"} and values {"x","y"}, A01's
                                // column gets x and A02's gets y.
                                count += ticketGuiGeDetailManager.SetProperty(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit detail records the raw new value instead of a
                                // GetUpdateLog result, so the previous value is not captured.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps the index aligned with the current code.
                                i = i + 1;
                            }
                            // Committed only after every code has been processed.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every code's update if any one fails, including the
                            // out-of-range case above.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取多属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件属性值数组</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>目标属性值数组(多条)</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Debug timer for the multi-value read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws in string.Join here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Returns targetField for every row whose fieldName matches any of the
                            // values, as a string array.
                            result = ticketGuiGeDetailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取多属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件数组参数</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>目标属性值数组(多条)</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Debug timer for the multi-condition multi-value read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Unlike GetProperty with the same conditions, this returns every
                            // match instead of one value.
                            result = ticketGuiGeDetailManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, TicketGuiGeDetailEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 增加一条实体记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体实例</param>
        /// <param name="statusCode">返回[返回状态码] 若未返回请写入返回值</param>
        /// <param name="statusMessage">返回[返回状态消息] 若未返回请写入返回值</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, TicketGuiGeDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Debug timer for the single insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // No entity data goes into the text log line; the new id appears only in the audit
            // row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty only if AddEntity is never reached, which happens only on an exception
            // that is rethrown.
            string result = string.Empty;
            // statusCode is set early, but statusMessage is assigned only after the insert. The
            // compiler accepts this because every failure path rethrows.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Inserts the entity and keeps the returned string as the new record's
                            // id, which is both the return value and the audit detail.
                            result = ticketGuiGeDetailManager.AddEntity(entity);
                            // Set to OKAdd on every path that reaches here. This method produces
                            // no other status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text comes from the manager's lookup for the code just
                            // set.
                            statusMessage = ticketGuiGeDetailManager.GetStateMessage(statusCode);
                            // The audit row is written only after a successful insert, with the
                            // new id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo,TicketGuiGeDetailEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体实例</param>
        /// <param name="statusCode">返回[返回状态码] 若未返回请写入返回值</param>
        /// <param name="statusMessage">返回[返回状态消息] 若未返回请写入返回值</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, TicketGuiGeDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Debug timer for the single update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the update log from the manager; it is used only in the audit entry.
            string log = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The log is built before UpdateEntity, so any row data it reads is
                            // the stored state before the change.
                            log = ticketGuiGeDetailManager.GetUpdateLog(entity);
                            // Returns the manager's affected count, the value this method returns.
                            result = ticketGuiGeDetailManager.UpdateEntity(entity);
                            // Always OKUpdate on success, even when the update count is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketGuiGeDetailManager.GetStateMessage(statusCode);
                            // The audit row is written after the update, using the entity's own
                            // Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">待设置的Id</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Debug timer for the soft delete by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the delete, so the attempt is recorded even
                    // if it fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Passes false as the second argument, as BatchSetDelete does for its
                            // id array and the list overload of this method does for its
                            // conditions.
                            count = ticketGuiGeDetailManager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">待设置条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Debug timer for the soft delete by condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter.Value makes ToString throw here, before any connection opens; the
            // audit line below would fail the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is recorded in the audit log before the delete runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // This manager overload takes the single pair with no extra flag,
                            // unlike the id and list overloads.
                            count = ticketGuiGeDetailManager.SetDeleted(parameter);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">待设置条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timer for the soft delete by condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Records the full condition list in the audit log before deleting.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Passes false as the second argument, as the by-id overload does.
                            count = ticketGuiGeDetailManager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">待设置的Code</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timer for the soft delete by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit row is written up front here; the entry comes after a successful
                    // delete.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Builds a Code = code condition and uses the same single-pair manager
                            // call as the condition overload above.
                            count = ticketGuiGeDetailManager.SetDeleted(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldCode, code));
                            // The audit row records the code, not the affected ids.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo,TicketGuiGeDetailEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量增加数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">请求实体实例数组</param>
        /// <param name="statusCode">返回[返回状态码] 若未返回请写入返回值</param>
        /// <param name="statusMessage">返回[返回状态消息] 若未返回请写入返回值</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketGuiGeDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Debug timer for the batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the id of the most recent insert. For an empty entities array the loop never
            // runs, and the method returns string.Empty with status OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // One transaction covers every insert in the array.
                            helper.BeginTransaction();
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // A null entities array throws here inside the try, which rolls back
                            // the still-empty transaction.
                            foreach (TicketGuiGeDetailEntity entity in entities)
                            {
                                // Overwritten on each pass, so the method returns only the last
                                // new id. For three entities given ids "a", "b" and "c", it
                                // returns "c".
                                result = ticketGuiGeDetailManager.AddEntity(entity);
                                // Audit rows are written per insert through dbHelper and stay even
                                // if the business transaction is later rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status is set before the commit. If the commit throws, the catch
                            // rethrows and the caller never sees it.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketGuiGeDetailManager.GetStateMessage(statusCode);
                            // Committed only after every entity has been inserted and the status
                            // has been prepared.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every insert from this call when any one fails.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo,TicketGuiGeDetailEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">请求实体实例数组</param>
        /// <param name="statusCode">返回[返回状态码] 若未返回请写入返回值</param>
        /// <param name="statusMessage">返回[返回状态消息] 若未返回请写入返回值</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketGuiGeDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Debug timer for the batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sums the per-entity update counts. An empty array returns 0 with status OKUpdate.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // One transaction covers every update in the array.
                            helper.BeginTransaction();
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            foreach (TicketGuiGeDetailEntity entity in entities)
                            {
                                // Each entity's log is built before its update, so it reads that
                                // row's previous values.
                                string log = ticketGuiGeDetailManager.GetUpdateLog(entity);
                                // Adds each entity's count. For example, two entities that each
                                // report 1 give 2.
                                result += ticketGuiGeDetailManager.UpdateEntity(entity);
                                // Written through dbHelper per entity; a rollback of the business
                                // transaction does not remove these rows.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            // Set once, after the loop, to OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketGuiGeDetailManager.GetStateMessage(statusCode);
                            // Committed only when all entities have been updated.
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Restores every row changed in this call if any update fails.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">待设置的Id数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Debug timer for the batch soft delete by ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws in string.Join here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audits the full id list before the delete runs, so the attempt is recorded
                    // even if it is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // The transaction wraps a single manager call that takes the whole id
                            // array.
                            helper.BeginTransaction();
                            // Passes false as the second argument, as the single-id SetDeleted
                            // does.
                            count = ticketGuiGeDetailManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">待设置的编号数组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Debug timer for the batch soft delete by codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array throws here while the log text is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int count = 0;
            // Declared before the connections open; it is only read inside the inner try.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only the user-center connection is opened here.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketGuiGeDetailManager ticketGuiGeDetailManager = new TicketGuiGeDetailManager(helper, userInfo);
                            // Codes are resolved to ids before the transaction begins, so the
                            // lookup is not part of it.
                            ids = ticketGuiGeDetailManager.GetProperties(TicketGuiGeDetailEntity.FieldCode, codes, TicketGuiGeDetailEntity.FieldId);
                            // The transaction starts only after the ids are known and covers just
                            // the delete.
                            helper.BeginTransaction();
                            // Soft-deletes every resolved id in one call. Codes that match no row
                            // add no id, so they have no effect.
                            count = ticketGuiGeDetailManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                            // Audited after commit with the resolved ids, not the input codes.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            // Also reached when the id lookup fails, which happens before
                            // BeginTransaction has been called.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return count;
        }
        #endregion
    }
}
