/*
 * Exposes add, update, soft-delete, lookup and paging operations on ticket rule records as a WCF
 * service, and as a MarshalByRefObject. The data work is handed to TicketRuleManager, or to
 * DbLogic for paging, against the business database. Each operation opens two helpers from
 * DbHelperFactory. The user-center helper is opened first and stays open, because access logs and
 * exception records are written through it. The nested business helper does the reads and writes.
 * Failures are recorded through the user-center helper and rethrown, both helpers are closed in
 * finally blocks, and StartDebug/EndDebug bracket the work for timing. Where BeginTransaction is
 * called, only the business helper's transaction is committed or rolled back; log entries go
 * through the other connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 公共规则增、删、改、查服务类
    /// (可以与TicketCategory、TicketType、TicketRecord关联,考虑不同的业务场景，如：多级性，中文纯数字，英文纯数字，日期类型等等) .
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketRuleService : MarshalByRefObject, ITicketRuleService, ITicketRuleServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// Holds no per-call state. The methods below open and close their own database helpers and
        /// create their own manager, so an instance carries only the service label and the two
        /// connection strings set by the field initializers.
        /// </summary>
        public TicketRuleService()
        {
        }
        #endregion

        #region 服务名
        /// <summary>
        /// Passed as the service name to every BaseLogManager.Instance.Add call in this class, so
        /// the access and update log entries written here are grouped under this label.
        /// </summary>
        private string serviceName = "TicketRule";
        #endregion

        #region 数据库连接
        /// <summary>
        /// Read from BaseSystemInfo when the instance is created, so a later change to
        /// BaseSystemInfo.UserCenterDbConnection is not seen by an existing instance. This
        /// connection carries the access logs and exception records, not ticket rule data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Business database connection string, also captured at construction. TicketRuleManager
        /// and DbLogic run against the helper opened with it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 获取数据表
        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表,表名默认为列表对应的表名
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">取值数组</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug takes at the end to finish timing
            // this call. If an exception escapes, EndDebug is never reached, so timing is only
            // completed for successful calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DataTable dataTable = new DataTable(TicketRuleEntity.TableName);
            // Created and opened before the business helper and kept open until the business work
            // ends, because the access log, the inner catch and the outer catch all write through
            // it. The using block disposes it after the finally block has closed it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the access log that follows. The log joins the values
                    // with commas: fieldName "Code" and values {"A","B"} give "... Code in (A,B)".
                    // A null values array makes string.Join throw ArgumentNullException there,
                    // before any query runs; the outer catch then records and rethrows it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodBase.GetCurrentMethod());

                    // Nested inside the user-center try. A failure in the business work is
                    // recorded by the inner catch, rethrown into the outer catch, and recorded
                    // there a second time before it leaves the method.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built per call around the open business helper and
                            // the caller's userInfo, so no manager or connection outlives this
                            // method.
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Selects the rows whose fieldName column matches the given values,
                            // ordered by the sort-code column. This overload takes no sort
                            // argument, so the caller cannot change the order.
                            dataTable = manager.GetDataTable(fieldName, values, TicketRuleEntity.FieldSortCode);
                            // Reset after the manager returns so the table always carries the
                            // TicketRuleEntity table name. A DataTable sent through WCF
                            // serialization needs a non-empty TableName.
                            dataTable.TableName = TicketRuleEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Records the failure in the user-center database, then rethrows the
                            // same exception object. The throw lands in the enclosing catch, which
                            // records it again.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is closed
                            // before control returns to the outer block. The using block then
                            // disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Catches failures from opening the user-center connection and from writing
                    // the access log, as well as exceptions rethrown by the inner block. It
                    // records them and rethrows them to the caller.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last, after the business helper, so both catch blocks can still write
                    // exception records through it.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped. dataTable then holds the manager's result
            // with its name reset.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表,表名默认为列表对应的表名
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选取字段,默认为所有字段</param>
        /// <param name="whereSql">条件字符串,默认为无条件</param>
        /// <param name="sort">排序字符串,默认为默认排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null or empty sort falls back to the sort-code column. For example,
            // GetDataTable(userInfo) with every optional argument left out sorts by
            // TicketRuleEntity.FieldSortCode. Any non-empty sort string is passed on unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = TicketRuleEntity.FieldSortCode;
            }
            // Only a starting value: it is replaced by the manager's table when the query
            // succeeds. It is never returned on failure, because failures rethrow.
            DataTable dataTable = new DataTable(TicketRuleEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log is built by plain string concatenation, where a null
                    // selectField or whereSql appears as empty text. The sort that is logged is
                    // the value after the default above was applied.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetDataTable02，返回DT："+ selectField + "，条件："+ whereSql + "，排序："+ sort, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Passes selectField, whereSql and the resolved sort straight to the
                            // manager. This method adds no filtering or checking of its own.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = TicketRuleEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        /// <summary>
        /// 获取数据表,表名默认为列表对应的表名
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表</param>
        /// <param name="selectField">选取字段,默认为所有字段</param>
        /// <param name="sort">排序字符串,默认为默认排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same default as the whereSql overload: a null or empty sort becomes the sort-code
            // column before it is logged and used.
            if (String.IsNullOrEmpty(sort))
            {
                sort = TicketRuleEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketRuleEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The condition list is turned into text by ConvertUtil.ParametersToString for
                    // the access log. That log entry is written before the query runs, so the
                    // request is recorded even if the query fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetDataTable03，返回DT："+ selectField + "，条件："+ ConvertUtil.ParametersToString(parameters) + "，排序："+ sort, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField before parameters, the
                            // reverse of this method's own parameter order. The conditions go
                            // through as key/value pairs, not as SQL text.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = TicketRuleEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据表,表名默认为列表对应的表名
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序字段(必须)</param>
        /// <param name="pageIndex">页码(必须)</param>
        /// <param name="pageSize">页面大小(必须)</param>
        /// <param name="selectField">选取字段,默认为所有字段</param>
        /// <param name="whereSql">条件字符串,默认为无条件</param>
        /// <param name="group">分组合计字段,默认不汇总</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike GetDataTable, no default is substituted for sort here. Sort, page index and
            // page size reach DbLogic exactly as received.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DataTable dataTable = new DataTable(TicketRuleEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log records the page index but not the page size or group; page 2
                    // logs "...，页：2".
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetDataTableByPage01，分页取DT："+ selectField + "，条件："+ whereSql + "，排序："+ sort + "，页："+ pageIndex.ToString(), MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than TicketRuleManager, and the
                            // table and its Id column are named explicitly. recordCount is
                            // assigned only through this out argument; every path that skips it
                            // throws instead of returning.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                                TicketRuleEntity.TableName, TicketRuleEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = TicketRuleEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion
        #endregion

        #region 获取属性
        #region public TicketRuleEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">能唯一标识的Id值</param>
        /// <returns>TicketRuleEntity</returns>
        public TicketRuleEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Stays null unless the manager call succeeds. Whatever GetEntity yields for an id
            // with no row is returned unchanged.
            TicketRuleEntity ticketRuleEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetEntity01，获取实体 Id：" + id, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Primary-key lookup through the manager. The entity is returned
                            // without further checks.
                            ticketRuleEntity = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ticketRuleEntity;
        }
        #endregion

        #region public TicketRuleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">能唯一标识的Code值</param>
        /// <returns></returns>
        public TicketRuleEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            TicketRuleEntity ticketRuleEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Same pattern as GetEntity, but keyed on the Code column value
                            // through the manager's GetEntityByCode.
                            ticketRuleEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ticketRuleEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据Code获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Declared without a value. C# definite assignment is satisfied because every path
            // that leaves the try without assigning it ends in a throw.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log naming the code is written before the lookup, so the request
                    // is recorded even if the lookup then fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code, through the
                            // single key/value GetProperty overload. What comes back when no row,
                            // or several rows, match is decided by the manager.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketRuleEntity.FieldCode, code), TicketRuleEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>目标属性值，以字符串表示</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, but keyed on Id and
                            // returning the column named by targetField. targetField is passed
                            // through without being checked against the entity's fields.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketRuleEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">键值对</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>目标属性值，以字符串表示</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log that follows calls parameter.Value.ToString(). A null Value
                    // therefore throws NullReferenceException before any query, and the outer
                    // catch records and rethrows it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Passes the caller's condition pair on unchanged. GetIdByCode and the
                            // Id overload above call this same manager method with a fixed key.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>目标属性值，以字符串表示</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Condition-list overload. How several pairs are combined into the
                            // query is left to the manager.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 设置属性
        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性数值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no access log is written up front. The update is
                    // logged only after SetProperty returns, so a failed update leaves only the
                    // exception record.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // The update log is built before the change is applied, so anything
                            // GetUpdateLog reads from the stored row is still the old value.
                            // Swapping these two lines would build it from the already-updated
                            // row.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // result is the affected-row count the manager reports for this one
                            // id.
                            result = manager.SetProperty(id, parameters);
                            // Logged only after the update succeeded. The entry holds the id and
                            // the text returned by GetUpdateLog.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty01，更新数据 (Id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性数值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Resolves the condition to a single Id through GetProperty, and only
                            // that one id is updated below. The list overload that follows fetches
                            // every matching id and updates each of them.
                            string id = manager.GetProperty(whereParameter, TicketRuleEntity.FieldId);
                            // Same read-before-write order as the Id overload: the update log is
                            // captured before SetProperty changes the row.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty02，更新(Id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性数值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Collects the Ids of the rows matching whereParameters. Each id is
                            // then updated on its own, with its own update log and log entry.
                            string[] ids = manager.GetProperties(whereParameters, TicketRuleEntity.FieldId);
                            // result sums the per-id counts: three matching ids each reporting 1
                            // affected row give 3. With no matches, ids is empty, result stays 0
                            // and nothing is logged. This overload calls no BeginTransaction.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty03，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性数值,事务操作
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">交易码的列名</param>
        /// <param name="values">交易码的数组</param>
        /// <param name="parameter">需要更新的参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction is opened before the ids are read. The lookup and
                            // all the per-id updates share it and are committed or rolled back
                            // together.
                            businessDbHelper.BeginTransaction();
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Looks up the Ids of rows whose name column matches the given values.
                            // For example, name "Code" with values {"A","B"} yields the ids of the
                            // rows with those codes.
                            string[] ids = manager.GetProperties(name, values, TicketRuleEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Each id's update log is built before that id's update, inside
                                // the same transaction.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Written through the user-center helper, which is not part of the
                                // business transaction. The rollback below is called only on
                                // businessDbHelper.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty04，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // Committed only after every id was updated; result then holds the
                            // summed count.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back the lookup and any updates already made on the business
                            // connection, then records and rethrows the exception.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性数值,事务操作
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">名字</param>
        /// <param name="values">交易码的数组</param>
        /// <param name="parameters">需要更新的参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // Chooses how the ids are found. Any name other than "id", ignoring
                            // letter case, is treated as a column to search: name "Code" looks up
                            // Ids by code, while "Id" or "ID" means values already are ids. A null
                            // name throws NullReferenceException here, inside the transaction, and
                            // the catch rolls it back.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, TicketRuleEntity.FieldId);
                            }
                            else
                            {
                                // Converts the values to strings one by one and keeps nulls as
                                // nulls: values {5, "7", null} become {"5", "7", null}. No
                                // database lookup is made, so ids that match no row still go on to
                                // the updates.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Same per-id sequence as the single-parameter transactional overload:
                            // build the update log, apply the list of updates, write the log entry
                            // and add the count to result.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetProperty05，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 设置批量属性数值,事务操作
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">交易码的数组</param>
        /// <param name="updateField">需要更新的字段</param>
        /// <param name="updateValues">需要更新的字段值,数量和ids匹配</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so they must have the
                            // same length. A mismatch, such as 3 ids and 2 values, is recorded and
                            // thrown here before any transaction begins or any row changes. The
                            // catch blocks then record it again.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            else
                            {
                                // The transaction starts only after the length check has passed.
                                businessDbHelper.BeginTransaction();
                                int i = 0;
                                foreach (string id in ids)
                                {
                                    // i advances together with the foreach, so ids[i] receives
                                    // updateValues[i]. With ids {"a","b"} and values {"1","2"},
                                    // updateField is set to "1" on a and to "2" on b.
                                    string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    // Each update uses the manager's single-pair SetProperty
                                    // overload. The counts are summed, so two ids each reporting
                                    // one row give 2.
                                    result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    i++;
                                }
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                                // The batch gets a single log entry, written above before this
                                // commit. It lists all ids and all values in matching order
                                // instead of per-row update text.
                                businessDbHelper.CommitTransaction();
                            }
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 设置批量属性数值,事务操作
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">交易码的数组</param>
        /// <param name="updateField">需要更新的字段</param>
        /// <param name="updateValues">需要更新的字段值,数量和ids匹配</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);

                            // codes and updateValues are paired by position. If updateValues is
                            // shorter than codes, updateValues[i] throws IndexOutOfRangeException
                            // and the catch rolls back the updates already made. Values beyond
                            // codes.Length are ignored.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates rows by code through the manager's condition overload,
                                // with no Id lookup and no per-row update log. For example, codes
                                // {"X","Y"} with values {"on","off"} set updateField to "on" where
                                // Code is X and to "off" where Code is Y.
                                result += manager.SetProperty(new KeyValuePair<string, object>(TicketRuleEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                i++;
                            }
                            // One summary log entry for the batch, written after the loop and
                            // before the commit, with the codes and the values each joined by
                            // commas in matching order.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 获取属性值列表
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取符合条件的属性值列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">取值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log, written before the lookup, shows the condition as "fieldName
                    // in (v1,v2)". A null values array makes String.Join throw before the query
                    // runs.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Returns the targetField value of each matching row as a string
                            // array. BatchSetDeleteByCodes uses the same manager method with the
                            // Code and Id columns to turn codes into ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取符合条件的属性值列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The condition list is rendered for the log by
                    // ConvertUtil.ParametersToString, and the entry is written before the manager
                    // is asked for the values.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField, MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // The conditions reach the manager as key/value pairs rather than SQL
                            // text. The resulting array is returned as the manager built it.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 写入,更新和删除
        #region 单笔操作(增加、修改、删除)
        #region public string Add(BaseUserInfo userInfo, TicketRuleEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 增加TicketRuleEntity实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回的Id</returns>
        public string Add(BaseUserInfo userInfo, TicketRuleEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // result and statusCode start empty. statusMessage is assigned only on success; C#
            // allows this because every failing path throws instead of returning.
            string result = String.Empty;
            statusCode = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // AddEntity returns the new record's Id, which becomes the method
                            // result and appears in the log entry below.
                            result = manager.AddEntity(entity);
                            // The status code is StatusCode.OKAdd rendered with ToString.
                            // GetStateMessage turns it into the message handed back through
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written only after the insert succeeded, so a failed Add leaves only
                            // the exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "Add，新增实体(Id:" + result + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, TicketRuleEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新TicketRuleEntity实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TicketRuleEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            statusCode = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Declared outside the business using block because the log entry is written
                    // after that block's try/finally has already closed the business connection.
                    string updateLog = String.Empty;
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity, so anything it reads from the database
                            // reflects the row as stored before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns. result holds the affected-row
                            // count the manager reports.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                        // Runs after the business connection is closed, and only when no exception
                        // occurred, because the catch above rethrows.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + updateLog, MethodBase.GetCurrentMethod());
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log for the delete request is written right after this Open,
                    // before the delete itself. The request is therefore recorded even when the
                    // update fails.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Soft-delete through the manager's SetDeleted(id, false); the id and
                            // list overloads pass the same false argument.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除标志,可变条件
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">键值对</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log below calls parameter.Value.ToString(), so a null Value
                    // throws before anything is marked deleted.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(), MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Wraps the single condition in a one-element array to use the
                            // manager's array form. This call passes no second argument, while the
                            // id and list overloads pass false.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除标志,可变条件
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeleted03，设置删除标志：" + ConvertUtil.ParametersToString(parameters), MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // The condition list goes to the manager with false as the second
                            // argument, as in the id overload.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // The code is resolved to an Id first. The log entry is written after
                            // the delete, so it names the resolved id rather than the code.
                            string id = manager.GetIdByCode(code);
                            // Same soft-delete call as SetDeleted by id, applied to the id found
                            // above.
                            result = manager.SetDeleted(id, false);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "SetDeletedByCode，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 批量操作(增加、修改、删除)
        #region 批量增加
        #region public string BatchAdd(BaseUserInfo userInfo, TicketRuleEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量增加TicketRuleEntity实体,可以一个也可以多个
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketRuleEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string result = String.Empty;
            // result starts empty, so an empty entities array returns String.Empty after
            // committing a transaction that did nothing.
            statusCode = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share one business transaction. A failure on any entity
                            // rolls back the entities already inserted in this call.
                            businessDbHelper.BeginTransaction();
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            foreach (TicketRuleEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the last new Id: adding three entities returns the third
                                // entity's Id.
                                result = manager.AddEntity(entity);
                                // One log entry per inserted entity, written through the
                                // user-center helper and not covered by the business transaction's
                                // commit or rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchAdd，批量新增实体(Id:" + result + ")", MethodBase.GetCurrentMethod());
                            }
                            // Status is set once, after the loop, so OKAdd describes the whole
                            // batch.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 批量修改
        #region public int BatchUpdate(BaseUserInfo userInfo, TicketRuleEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新TicketRuleEntity实体,可以一个也可以多个
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketRuleEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            statusCode = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Same transactional pattern as BatchAdd: one business transaction
                            // around all the updates, committed after the loop and rolled back in
                            // the catch.
                            businessDbHelper.BeginTransaction();
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            foreach (TicketRuleEntity entity in entities)
                            {
                                // Each entity's update log is built before its own UpdateEntity
                                // call.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts are summed: two entities each reporting 1 give 2. An
                                // empty array gives 0 with an OKUpdate status.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 批量删除
        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志,交易码数组方式
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access log that follows lists the ids joined by commas and is written
                    // before the transaction starts. A null ids array makes String.Join throw
                    // there.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 写入访问日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids), MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // The transaction wraps a single SetDeleted call that takes the whole
                            // id array, so the batch is committed or rolled back as one
                            // business-database operation.
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置删除标志,交易码数组方式
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketRuleManager manager = new TicketRuleManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before BeginTransaction, so this lookup
                            // runs outside the transaction that wraps the delete.
                            string[] ids = manager.GetProperties(TicketRuleEntity.FieldCode, codes, TicketRuleEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Logged after the commit, listing the resolved ids rather than the
                            // codes. If the delete or the commit throws, no log entry is made for
                            // the batch.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + String.Join(",", ids), MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
