/*
 * Serves log-hint records over WCF. Each public method reads, changes, adds or soft-deletes rows
 * in the business database through a LogHintManager, or through DbLogic for paging. Every method
 * follows the same sequence: start a debug timer, write a text log line, open a user-center helper
 * for the access and exception logs, open a business helper nested inside it, do the work, close
 * both in finally blocks, and on success stop the timer. Read methods and most soft-delete methods
 * record the access before the work, while methods that change field values record it afterwards
 * with the change text. Transactions are begun only on the business helper, so log rows already
 * written to the user center remain when business work rolls back. Beyond the service name and the
 * two connection strings, calls share no state in this class; failures are logged and rethrown so
 * they reach the client as faults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 日志提示业务实现
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LogHintService : MarshalByRefObject, ILogHintService, ILogHintServiceAuto
    {
        // 服务名
        private String serviceName = "LogHint";
        
        #region 公共属性

        // 用户中心数据库连接
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        // 业务数据库连接
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region 公共方法

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">关键字段名</param>
        /// <param name="values">关键字段值数组</param>
        /// <returns>数据表对象</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that the matching EndDebug call takes back. Every
            // failure leaves the method by throwing, so EndDebug runs only for calls that succeed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is built before any connection opens, so userInfo must not be null and
            // neither may values, because string.Join over a null array throws. For fieldName Code
            // and values {A1, B2}, the condition part reads Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity's table name. The manager's result
            // replaces it on success; on failure the method throws instead of returning it.
            DataTable dataTable = new DataTable(LogHintEntity.TableName);
            // The user-center helper is opened first and closed last because the access log and
            // both exception handlers write through it, including after the business work has
            // failed.
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // This try spans opening the user center, the access log and the whole business
                // block. An exception rethrown from the inner catch is therefore caught here as
                // well before it leaves the method.
                try
                {
                    // Must be open before the access-log write just below, which goes through this
                    // helper.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The access is recorded before the query runs, so the entry stays even when
                    // the business query fails afterwards.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A separate helper for the business database, whose type comes from
                    // BusinessDbType and may differ from the user-center type.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the inner try, so a failed open is logged through the
                            // user center and the finally still calls Close.
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this open helper and to the caller's
                            // userInfo, and lives only for this call.
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Selects rows whose fieldName value is one of values, ordered by the
                            // sort-code column. This overload takes no sort from the caller.
                            dataTable = logHintManager.GetDataTable(fieldName, values, LogHintEntity.FieldSortCode);
                            // A DataTable returned from a WCF operation needs a non-empty
                            // TableName to serialize, so the name is set again whatever the
                            // manager called it.
                            dataTable.TableName = LogHintEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here, because its own finally
                            // runs only after this inner block has ended.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            // Rethrows after logging so the caller still sees the failure.
                            // IncludeExceptionDetailInFaults on the class lets the exception
                            // details reach the client inside the fault.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is closed
                            // before the using block disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user center or writing the access log, as
                    // well as anything rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed after the business helper, the reverse of the opening order.
                    dbHelperCenter.Close();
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
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the caller's sort as received, before the default below is applied, so a
            // defaulted call shows an empty sort in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null and empty both fall back to the sort-code column. Any non-empty value, even
            // whitespace, is passed on unchanged because IsNullOrEmpty does not trim.
            if (String.IsNullOrEmpty(sort))
            {
                sort = LogHintEntity.FieldSortCode;
            }
            // Named placeholder, replaced by the manager's table on success.
            DataTable dataTable = new DataTable(LogHintEntity.TableName);
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Records the access under this overload's label before the business query.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // selectField and whereSql go to the manager exactly as received.
                            // whereSql is raw condition text, and this method builds no parameters
                            // from it.
                            dataTable = logHintManager.GetDataTable(selectField, whereSql, sort);
                            // Reset so the returned table keeps the entity's name for WCF
                            // serialization, as in the other table overloads.
                            dataTable.TableName = LogHintEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, which the enclosing finally
                            // keeps open until this block finishes.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the query threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives the exception rethrown by the inner catch, which then passes
                    // through LogException again before leaving.
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            // Reached only when no exception escaped the blocks above.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log. The sort
            // shown is the caller's, before defaulting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Defaults to sort-code ordering when sort is null or empty, the same rule as the
            // whereSql overload.
            if (String.IsNullOrEmpty(sort))
            {
                sort = LogHintEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(LogHintEntity.TableName);
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the query, under this overload's own label.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // The manager's overload takes selectField before the condition list,
                            // the reverse of this method's own parameter order, so the two appear
                            // in swapped positions here.
                            dataTable = logHintManager.GetDataTable(selectField, parameters, sort);
                            // Name reset for serialization, as in the other table-returning
                            // methods.
                            dataTable.TableName = LogHintEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            // Rethrown after the user-center log entry so the outer catch and the
                            // client both see it.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on every path out of the try.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">聚合条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the page index but not the page size. sort is logged as given because this
            // method applies no default sort.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(LogHintEntity.TableName);
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the page query.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging is done by DbLogic directly against the table, with FieldId
                            // as the key column, rather than through a LogHintManager. It fills
                            // recordCount through the out parameter and returns one page of rows.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, LogHintEntity.TableName, LogHintEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Name reset for serialization, whatever DbLogic named the table.
                            dataTable.TableName = LogHintEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Any failure from the paged query is logged to the user center before
                            // propagating.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            // recordCount is assigned only by the DbLogic call, so it has a value on every path
            // that reaches this line. The failure paths leave by throwing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public LogHintEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">用户账户</param>
        /// <returns>用户实体</returns>
        public LogHintEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the requested id before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager call below completes. Whatever the manager returns for
            // an unknown id is passed through unchanged.
            LogHintEntity entity = null;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the lookup, so a failed lookup still leaves an entry.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Looks up one entity by its key value.
                            entity = logHintManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper, still open here, records the failure before
                            // it is rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection even when the lookup threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also handles the exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            // Timing closed only for lookups that completed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public LogHintEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">用户账户</param>
        /// <returns>用户实体</returns>
        public LogHintEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns an entity for the code.
            LogHintEntity entity = null;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Same shape as GetEntity but matching on the code column instead of
                            // the key.
                            entity = logHintManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged through the user center, then rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取 Id 根据 Code
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the code that is being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts empty and is replaced by whatever the manager returns for the code.
            string id = string.Empty;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Builds the single condition Code = code and reads the Id column. For
                            // code A1, this returns the Id stored on the row whose Code is A1.
                            id = logHintManager.GetProperty(new KeyValuePair<string, object>(LogHintEntity.FieldCode, code), LogHintEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Lookup failure logged, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Connection released whether or not the lookup succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取 名称 根据 Code
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the code whose name is wanted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Empty until the manager returns a value.
            string name = string.Empty;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Same lookup as GetIdByCode, but reading the Name column of the row
                            // matched by code.
                            name = logHintManager.GetProperty(new KeyValuePair<string, object>(LogHintEntity.FieldCode, code), LogHintEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged through the user center before rethrowing.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 获取 Name 根据 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">用户账号</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the key whose name is wanted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name = String.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the lookup.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Conditions on the Id column and reads the Name column, the mirror of
                            // GetNameByCode.
                            name = logHintManager.GetProperty(new KeyValuePair<string, object>(LogHintEntity.FieldId, Id), LogHintEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown; the outer catch then receives it.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs both the key and the requested column name.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Empty until the manager returns the column value.
            string targetValue = string.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // The id becomes an Id = id condition and targetField names the column
                            // to read, so any column of the table can be fetched by key.
                            targetValue = logHintManager.GetProperty(new KeyValuePair<string, object>(LogHintEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged through the still-open user-center helper.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">查询字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any database work, so a condition whose value
            // is null throws a NullReferenceException here rather than reaching the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string targetValue = string.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // The caller's single condition is passed through unchanged; one
                            // targetField value comes back as a string.
                            targetValue = logHintManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">查询字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the text log before the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string targetValue = string.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // All pairs in parameters together form the condition, while only one
                            // targetField value is returned as a string.
                            targetValue = logHintManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged through the user center, then rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return targetValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The update pairs are written to the text log before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager's update completes.
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the change log written after the update. This method records no
                    // access entry before the work.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // row reflects the state before this update. The text is kept for the
                            // change log.
                            string value = logHintManager.GetUpdateLog(id, parameters);
                            // Writes the pairs in parameters to the row with this id and returns
                            // the affected row count.
                            result = logHintManager.SetProperty(id, parameters);
                            // 记录操作日志
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + value);
                        }
                        catch (Exception ex)
                        {
                            // No transaction is begun in this method, so an update that already
                            // succeeded stays in place if the following log write throws.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed after the update and log attempt, on
                            // success or failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">更新条件</param>
        /// <param name="parameters">更新内容</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Uses the single-pair and list overloads of ParametersToString for the condition and
            // the update.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the change log that follows the update.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Resolves the condition to one Id first. Only that single Id, as
                            // returned by GetProperty, is then updated and logged, even if more
                            // rows match the condition.
                            string id = logHintManager.GetProperty(whereParameter, LogHintEntity.FieldId);
                            // Change text computed for that Id before the update is written.
                            string value = logHintManager.GetUpdateLog(id, parameters);
                            // Updates by the resolved Id, so the condition itself is not reapplied
                            // at update time.
                            result = logHintManager.SetProperty(id, parameters);
                            // 记录操作日志
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + value);
                        }
                        catch (Exception ex)
                        {
                            // Without a transaction, an update that succeeded before a failing log
                            // write stays in place.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">更新条件</param>
        /// <param name="parameters">更新内容</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Condition and update lists are both rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Collects the Id of every row matching whereParameters. Each Id is
                            // then updated separately, so each gets its own change-log entry.
                            var ids = logHintManager.GetProperties(whereParameters, LogHintEntity.FieldId);
                            // With no matching rows the loop does not run and the method returns
                            // 0.
                            foreach (string id in ids)
                            {
                                // Change text is taken before each row's update.
                                string updateLog = logHintManager.GetUpdateLog(id, parameters);
                                // Counts accumulate across rows: two matching rows each reporting
                                // 1 give a result of 2.
                                result += logHintManager.SetProperty(id, parameters);
                                //　记录操作日志
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // No transaction here, so rows updated before a failure keep their new
                            // values.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over values runs first, so values must not be null. The log labels name
            // and values as the condition and parameter as the update.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction covers the Id lookup and every per-row update on the
                            // business helper. The change-log rows go through the user-center
                            // helper and are outside it.
                            dbHelper.BeginTransaction();
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Ids of rows whose name column holds any of values.
                            string[] ids = logHintManager.GetProperties(name, values, LogHintEntity.FieldId);
                            // 设置
                            foreach (string id in ids)
                            {
                                // Single-pair overload of GetUpdateLog, matching the single pair
                                // being set.
                                string updateLog = logHintManager.GetUpdateLog(id, parameter);
                                // Each row's count is added, so the result is the total over all
                                // matched Ids.
                                result += logHintManager.SetProperty(id, parameter);
                                // One change-log entry per Id, written inside the loop, before the
                                // commit.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every Id has been updated and logged.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business updates already made in this call. Change-log
                            // entries already written through the user center for those rows are
                            // not undone.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same logging as the single-pair variant, but with an update list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction spans the Id resolution and all updates.
                            dbHelper.BeginTransaction();
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            string[] ids = null;
                            // ToLower makes the test case-insensitive, so id, Id and ID all treat
                            // values as key values directly and skip the lookup.
                            if (name.ToLower() == "id")
                            {
                                // Converts each value with ToString and keeps null entries as
                                // null. For values {5, "7"}, ids become {"5", "7"}; a null values
                                // array yields null ids.
                                ids = values == null ? null : Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            else
                            {
                                // 依替换名称字段查询
                                ids = logHintManager.GetProperties(name, values, LogHintEntity.FieldId);
                            }
                            // 设置
                            foreach (string id in ids)
                            {
                                // Change text is taken before each row is updated.
                                string updateLog = logHintManager.GetUpdateLog(id, parameters);
                                // Per-Id counts add up into the result.
                                result += logHintManager.SetProperty(id, parameters);
                                // One change-log entry per Id, written through the user center.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only after the loop finished for every Id.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business updates; log entries already written to the
                            // user center stay.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log before any check, so neither ids nor
            // updateValues may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Marks the start of the batch in the access log before validation or update,
                    // so the attempt is recorded even when the length check fails.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so they must be the
                            // same length. With ids {a, b} and updateValues {x, y}, row a gets x
                            // and row b gets y; updateValues {x, y, z} is rejected before anything
                            // is written.
                            if (ids.Length != updateValues.Length)
                            {
                                // Raised before the transaction begins, so no row is touched when
                                // the lengths differ.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                                // Thrown after logging; the surrounding catch blocks then handle
                                // it like any other failure.
                                throw ex;
                            }
                            // 开始事务
                            dbHelper.BeginTransaction();
                            // Position into updateValues, advanced once per id so each id takes
                            // the value at its own index.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // Change text for the single pair of updateField and this id's
                                // value, taken before the write.
                                string updateLog = logHintManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Writes that pair to the row with this id and adds its count to
                                // the total.
                                result += logHintManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 日志记录
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Keeps the index in step with the foreach over ids.
                                index++;
                            }
                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all business updates made in this batch.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs codes and update values before any work, so neither array may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-code log entries; no access entry is written before the
                    // batch.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);

                            // 开始事务
                            dbHelper.BeginTransaction();
                            // Pairs codes with updateValues by position, with no length check as
                            // in the Id variant. updateValues must hold at least as many entries
                            // as codes, or the index read throws inside the transaction and
                            // everything rolls back.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Updates by the code condition directly, without resolving Ids or
                                // computing change text. result adds up the counts reported for
                                // each code.
                                result += logHintManager.SetProperty(new KeyValuePair<string, object>(LogHintEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 日志记录
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Advances with the foreach so the next code takes the next value.
                                index++;
                            }
                            // 提交事务
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code's update made so far; the user-center log
                            // entries remain.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">关键字段名</param>
        /// <param name="values">关键字段值数组</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>特定值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined for the text log, so it must not be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Left unassigned until the manager call. Every path that skips the assignment leaves
            // by throwing, which satisfies definite assignment.
            string[] propertyValues;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Returns the targetField value for each row whose fieldName is one of
                            // values.
                            propertyValues = logHintManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 设置特定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>特定值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only by the manager call; the failure paths throw instead.
            string[] propertyValues;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded before the read.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Returns the targetField value of every row matching all of
                            // whereParameters.
                            propertyValues = logHintManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user center and rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, LogHintEntity entity)
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, LogHintEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's contents do not appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Holds the new key once AddEntity returns.
            string result = string.Empty;
            // statusCode is preset, while statusMessage is assigned only on the success path.
            // Failures leave by throwing, so the caller never receives the unset value.
            statusCode = string.Empty;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Inserts the entity and returns its key, which becomes the method's
                            // result.
                            result = logHintManager.AddEntity(entity);
                            //返回编号
                            StatusCode statusCodeEnum = StatusCode.OKAdd;
                            // The enum name, OKAdd, is the status code text returned.
                            statusCode = statusCodeEnum.ToString();
                            // The manager supplies the message text for that status code.
                            statusMessage = logHintManager.GetStateMessage(statusCode);
                            //　记录操作日志
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Insert failures are logged to the user center and rethrown, so no
                            // status values reach the caller.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed whether or not the insert succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, LogHintEntity entity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, LogHintEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged for updates.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change text between GetUpdateLog and the change-log write.
            string value = string.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Change text is computed from the entity before it is written, so
                            // anything GetUpdateLog reads from the stored row is still the old
                            // state.
                            value = logHintManager.GetUpdateLog(entity);
                            // Returns the affected row count.
                            result = logHintManager.UpdateEntity(entity);
                            //返回编号
                            StatusCode statusCodeEnum = StatusCode.OKUpdate;
                            // OKUpdate's enum name becomes the returned status code.
                            statusCode = statusCodeEnum.ToString();
                            // Message text looked up through the manager for that code.
                            statusMessage = logHintManager.GetStateMessage(statusCode);
                            // Written only when the update and the status lookup have both
                            // completed; the entry carries the entity's Id and the change text.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + value);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown, so the caller gets no status values on failure.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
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
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the key before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Recorded with the Id before the business work, so the access log keeps the
                    // request even if the soft delete fails.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Marks the row with this id as deleted. The same false flag is passed
                            // by the list and id-array soft-delete calls.
                            result = logHintManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged through the user center and rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() needs a non-null value; the same text is built again for
            // the access log below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded with the condition before the business work.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // This manager overload takes the condition alone, without the flag
                            // the other soft-delete calls pass.
                            result = logHintManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // Access recorded with the same rendered condition before the soft delete.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Soft-deletes rows matching all pairs in parameters, passing the same
                            // false flag as the single-id call.
                            result = logHintManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged and rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the code before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written before the work here; the log entry follows the
                    // soft delete.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Soft-deletes rows whose Code equals code, using the single-condition
                            // overload.
                            result = logHintManager.SetDeleted(new KeyValuePair<string, object>(LogHintEntity.FieldCode, code));
                            // Written only after SetDeleted returned, so a failed delete leaves no
                            // entry of this kind.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged and rethrown.
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion


        #region public string BatchAdd(BaseUserInfo userInfo, LogHintEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>id</returns>
        public string BatchAdd(BaseUserInfo userInfo, LogHintEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; the number of entities is not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Overwritten by each insert, so the key returned is the one from the last entity. An
            // empty entities array returns the empty string.
            string result = string.Empty;
            statusCode = string.Empty;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All inserts share one business transaction, so one failing insert
                            // rolls back every entity already inserted in this call.
                            dbHelper.BeginTransaction();
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            foreach (LogHintEntity entity in entities)
                            {
                                // Each insert's key is logged in the per-entity entry written just
                                // after it.
                                result = logHintManager.AddEntity(entity);
                                //　记录操作日志
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            //返回编号
                            StatusCode statusCodeEnum = StatusCode.OKAdd;
                            // The status is set once for the whole batch, before the commit.
                            statusCode = statusCodeEnum.ToString();
                            statusMessage = logHintManager.GetStateMessage(statusCode);
                            // Committed after the status message lookup, so a failure in that
                            // lookup also rolls back the inserts.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back removes the business inserts; per-entity log entries
                            // already written to the user center remain.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, LogHintEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, LogHintEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            // 将数据库连接打开，当结束时关闭连接
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction spans every entity's update.
                            dbHelper.BeginTransaction();
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            foreach (LogHintEntity entity in entities)
                            {
                                // Change text is taken before each entity's update, inside the
                                // same transaction.
                                string value = logHintManager.GetUpdateLog(entity);
                                // Row counts add up across the array: three entities each
                                // reporting 1 give a result of 3.
                                result += logHintManager.UpdateEntity(entity);
                                // One change-log entry per entity, carrying its Id and change
                                // text.
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + value);
                            }
                            //返回编号
                            StatusCode statusCodeEnum = StatusCode.OKUpdate;
                            statusCode = statusCodeEnum.ToString();
                            statusMessage = logHintManager.GetStateMessage(statusCode);
                            // Commit follows the status lookup, so every update and the lookup
                            // must succeed together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call; the user-center entries stay.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids is joined for the text log, so it must not be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // The full id list goes into the access log before the transaction starts.
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // The transaction wraps the single manager call that soft-deletes
                            // every id in the array.
                            dbHelper.BeginTransaction();
                            // One call for the whole array, with the same false flag as the
                            // single-id overload.
                            result = logHintManager.SetDeleted(ids, false);
                            // Committed immediately after the manager call returns.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the soft delete if the manager call failed.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量置删除状态 Code
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the caller's codes before they are resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the try blocks so the log entry after the commit can list the
            // resolved Ids.
            string[] ids = null;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            LogHintManager logHintManager = new LogHintManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, by reading
                            // the Id column of rows whose Code is in codes.
                            ids = logHintManager.GetProperties(LogHintEntity.FieldCode, codes, LogHintEntity.FieldId);
                            // The transaction begins only after the Id lookup and covers just the
                            // soft delete.
                            dbHelper.BeginTransaction();
                            // Soft-deletes by the resolved Ids rather than by code.
                            result = logHintManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Logged after the commit, listing the resolved Ids rather than the
                            // codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the soft delete; failures from the Id lookup also land
                            // here.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion
    }
}
