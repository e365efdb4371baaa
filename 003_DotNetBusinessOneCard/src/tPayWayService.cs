/*
 * Serves the pay-way table as a service. Each operation writes a trace line, then opens a
 * connection to the user-center database, which it uses only for operation-log and exception-log
 * entries. It then opens a second connection to the business database and does the actual read or
 * write there, through a tPayWayManager bound to that connection (paging calls DbLogic directly).
 * Read operations record their operation-log entry before querying; many write operations record
 * it after the change, along with a change description captured before the change runs.
 * SetProperty04, SetProperty05 and all Batch/SetBatch operations wrap the business connection in a
 * transaction that is rolled back on any exception; the other writes begin none. Every failure is
 * logged through the user-center connection and rethrown, and both connections are closed in
 * finally blocks.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using DotNet.Utilities;

    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the details of an exception escaping an
    /// operation into the fault sent to the client, so the exceptions rethrown throughout this
    /// class reach callers with their message. Deriving from MarshalByRefObject lets instances also
    /// be used across application domains through a proxy rather than by copy.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class tPayWayService : MarshalByRefObject, ItPayWayService, ItPayWayServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager entry and included in the trace lines, so
        /// rows written by this class can be told apart in the operation log.
        /// </summary>
        private string serviceName = "tPayWay";
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo when an instance is constructed and
        /// kept in readonly fields, so a later change to BaseSystemInfo only affects instances
        /// created after it. In this class the user-center connection carries nothing but
        /// operation-log and exception-log writes.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database, where every pay-way read and write in this
        /// class runs.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, always sorted by
        /// the sort-code column because no sort parameter is offered. Both userInfo and values must
        /// be non-null: the trace line reads userInfo.RealName and string.Join throws
        /// ArgumentNullException on a null array, and both happen before any connection is opened.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug receives at the end. When an
            // exception leaves the method, EndDebug is never reached, so only successful calls
            // complete the pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable entities = new DataTable(tPayWayEntity.TableName);
            // The user-center helper is opened first and closed last because the exception
            // handlers at both nesting levels log through it; its database type comes from
            // UserCenterDbType, independent of the business database type.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The operation-log entry is written before the query runs, so the read is
                    // recorded even when the query later fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block, so it is closed
                    // before the user-center helper and the inner catch can still log through an
                    // open user-center connection.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The manager is built on the business helper only; userInfo is handed
                            // to it, but it never sees the user-center connection.
                            entities = manager.GetDataTable(fieldName, values, tPayWayEntity.FieldSortCode);
                            // The returned table's name is reset to the entity table name, so
                            // callers always receive the same TableName whatever name the
                            // manager's table carried.
                            entities.TableName = tPayWayEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // An inner failure is logged here through the still-open user-center
                            // helper and rethrown; the rethrow then passes through the outer
                            // catch, which logs it as well.
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Close runs on both success and failure; the enclosing using then
                            // disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    // Besides rethrown inner failures, this catch handles failures in opening the
                    // user-center connection, writing the operation-log entry, and creating or
                    // opening the business helper.
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entities;
        }

        /// <summary>
        /// Returns rows chosen by selectField, whereSql and sort, all passed unchanged to the
        /// manager except for an empty sort. Null selectField and whereSql are forwarded as null;
        /// what they then mean is up to the manager.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line records the caller's sort before the default is applied, so an empty
            // sort appears empty in the log even though the query is sorted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by the sort-code column. For example, sort "" sorts
            // by FieldSortCode, while a non-empty sort is kept as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPayWayEntity.FieldSortCode;
            }
            DataTable entities = new DataTable(tPayWayEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // Argument order differs from the method's own: the manager takes
                            // selectField, whereSql, sort, while userInfo stays outside the
                            // manager's parameters.
                            entities = manager.GetDataTable(selectField, whereSql, sort);
                            entities.TableName = tPayWayEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entities;
        }

        /// <summary>
        /// Returns rows matching a list of field/value conditions, with the same empty-sort default
        /// as the overload above. The conditions are turned into trace text by
        /// ConvertUtil.ParametersToString and handed to the manager unchanged.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same rule as in the second GetDataTable overload: null or empty sort falls back to
            // the sort-code column after the trace line has logged the original value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPayWayEntity.FieldSortCode;
            }
            DataTable entities = new DataTable(tPayWayEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField first and the condition list
                            // second, the reverse of this method's parameter order.
                            entities = manager.GetDataTable(selectField, parameters, sort);
                            entities.TableName = tPayWayEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entities;
        }

        /// <summary>
        /// Returns one page of rows plus the total count through recordCount. Unlike the other
        /// reads it bypasses tPayWayManager and calls DbLogic directly, and it does not substitute
        /// a default when sort is empty. The sort text reaches DbLogic as given.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Concat over an object array is used because pageIndex is an int among the
            // strings; pageSize and group are not part of the trace text.
            LogUtil.WriteLog(string.Concat(new object[] { " User: ", userInfo.RealName, "，服务：", this.serviceName, "，方法：取分页数据表01，分页取DT：", selectField, "，条件：", whereSql, "，排序：", sort, "，页：", pageIndex }));
            DataTable entities = new DataTable(tPayWayEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // DbLogic receives the table name and the Id column explicitly, since
                            // it has no entity-specific manager to supply them. recordCount is
                            // assigned here as an out argument; on an exception the method does
                            // not return normally, so no value needs to be given.
                            entities = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tPayWayEntity.TableName, tPayWayEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            entities.TableName = tPayWayEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entities;
        }

        /// <summary>
        /// Looks up one entity by its id through the manager and returns whatever the manager gives
        /// back, including when no row has that id.
        /// </summary>
        public tPayWayEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced only by the manager's result; on failure the method
            // throws instead of returning it.
            tPayWayEntity entity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The manager reads by id on the business connection; the
                            // operation-log entry for this read was already written before this
                            // point.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Looks up one entity by its code rather than its id. The call sequence is identical to
        /// GetEntity, and only the manager call and the log labels differ.
        /// </summary>
        public tPayWayEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tPayWayEntity entity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The manager's result for the code is returned as-is; this method
                            // adds no checks for a missing or repeated code.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Returns the Id column of the row whose Code column equals code, by giving GetProperty a
        /// single Code filter and asking for FieldId as the target column.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts empty; after a successful call it holds exactly what the manager's
            // GetProperty returned.
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // Filter and target are both columns of the same table: the filter
                            // pairs FieldCode with the caller's code, and the target is FieldId.
                            str = manager.GetProperty(new KeyValuePair<string, object>(tPayWayEntity.FieldCode, code), tPayWayEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Returns the Name column of the row whose Code equals code, using the same single-filter
        /// GetProperty call as GetIdByCode with FieldName as the target.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // Same lookup as GetIdByCode except that the target column is
                            // FieldName instead of FieldId.
                            str = manager.GetProperty(new KeyValuePair<string, object>(tPayWayEntity.FieldCode, code), tPayWayEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Returns the Name column of the row with the given Id, filtering on FieldId and reading
        /// FieldName.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The filter column here is FieldId, so the caller's Id string is
                            // matched against the Id column.
                            str = manager.GetProperty(new KeyValuePair<string, object>(tPayWayEntity.FieldId, Id), tPayWayEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Reads any single column, named by targetField, from the row with the given id. The
        /// target column name reaches the manager unchanged.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // Only the filter is fixed, to the Id column; the column read is
                            // whatever the caller asked for.
                            str = manager.GetProperty(new KeyValuePair<string, object>(tPayWayEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Reads targetField from the row matched by one arbitrary column/value pair.
        /// parameter.Value must be non-null, because the trace line calls ToString on it before any
        /// connection opens and would throw NullReferenceException.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The caller's pair is passed straight through, so the filter can be
                            // on any column.
                            str = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Reads targetField using a list of column/value conditions; the list is rendered into the
        /// trace line and then forwarded unchanged to the manager.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            str = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Updates the columns listed in parameters on the row with the given id and returns the
        /// count reported by the manager. No transaction is begun here. The operation-log entry is
        /// written only after the update succeeds, so a failed update leaves only an exception-log
        /// record.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The change description is taken before SetProperty runs, so it is
                            // built while the row has not yet been changed; taking it after the
                            // update would describe the row's new state instead.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The log entry is written through the user-center helper after the
                            // business update, combining the id with the description captured
                            // above.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates the row matched by a single column/value pair. It first resolves that pair to
        /// one id, then follows the same describe-update-log steps as SetProperty01 on that id.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // GetProperty yields a single Id value, so only the one row the
                            // manager returns for this filter is updated, even if the pair could
                            // match several rows.
                            string id = manager.GetProperty(whereParameter, tPayWayEntity.FieldId);
                            // As in SetProperty01, the description is captured before the update
                            // so it reflects the row before the change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates every row matched by a list of conditions. It first resolves them to ids, then
        /// updates and logs each id in turn. No transaction is begun here, unlike SetProperty04 and
        /// SetProperty05.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // Each matching row's Id is collected first, so the loop works on a
                            // fixed list of ids rather than re-evaluating the conditions after
                            // each update.
                            string[] properties = manager.GetProperties(whereParameters, tPayWayEntity.FieldId);
                            foreach (string str in properties)
                            {
                                string updateLog = manager.GetUpdateLog(str, parameters);
                                // Counts add up across ids. For example, conditions matching ids
                                // "7" and "9", each update reporting 1, give a result of 2.
                                result += manager.SetProperty(str, parameters);
                                // One operation-log entry is written per id, each with that id's
                                // own change description.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + str + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets one column/value pair on every row whose name column takes any of values, inside a
        /// single business-database transaction. The summed count is returned only if every update
        /// and the commit succeed. values must be non-null, because string.Join in the trace line
        /// throws ArgumentNullException on a null array.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and all
                            // the updates run on the same transaction.
                            businessDbHelper.BeginTransaction();
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // name and values select rows by column membership; the Id column of
                            // each match is collected for the loop.
                            string[] properties = manager.GetProperties(name, values, tPayWayEntity.FieldId);
                            foreach (string str in properties)
                            {
                                string updateLog = manager.GetUpdateLog(str, parameter);
                                result += manager.SetProperty(str, parameter);
                                // These log writes go through the user-center helper, which takes
                                // no part in the business transaction begun above.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + str + ")：" + updateLog);
                            }
                            // Commit happens only after every id has been updated and logged; an
                            // exception in any iteration skips it and reaches the rollback below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rollback runs before the exception is logged and rethrown, undoing
                            // updates made earlier in this call on the business connection.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Like SetProperty04 but applies a list of column/value pairs, and it skips the id lookup
        /// when the selecting column is the id column itself. All updates run in one transaction.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            string[] properties = null;
                            // name must be non-null, since ToLower is called on it; a null name
                            // throws NullReferenceException inside the try and triggers the
                            // rollback. The comparison ignores case. For example, "ID" and "Id"
                            // both take the direct path, while "Code" triggers a lookup.
                            if (name.ToLower() != "id")
                            {
                                // For any other column, the matching rows' Id values are looked up
                                // within the transaction just begun.
                                properties = manager.GetProperties(name, values, tPayWayEntity.FieldId);
                            }
                            else
                            {
                                // On the id path the values themselves become the ids. For
                                // example, values {3, "8"} become "3" and "8", and null elements
                                // stay null.
                                properties = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id is described, updated and logged in turn; the counts are
                            // summed as in SetProperty03.
                            foreach (string str in properties)
                            {
                                string updateLog = manager.GetUpdateLog(str, parameters);
                                result += manager.SetProperty(str, parameters);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + str + ")：" + updateLog);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Pairs ids with updateValues by position and sets updateField on each row to its own
        /// value, all in one transaction. A start entry is written to the operation log before
        /// anything else happens. Both arrays must be non-null, since the trace line joins them.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // This start entry is written before the length check and before any update,
                    // so it exists even when the call is rejected or later fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The arrays must have the same length. For example, 3 ids with 2
                            // values throw here, before any transaction begins and before any row
                            // is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(helper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction is begun only after the arrays are known to match in
                            // length.
                            businessDbHelper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids, so
                            // ids[i] receives updateValues[i]. For example, ids {"a","b"} with
                            // values {"1","2"} set a to 1 and b to 2.
                            int index = 0;
                            foreach (string str in ids)
                            {
                                // Each row's description is taken before its update, for that
                                // single column/value pair.
                                string updateLog = manager.GetUpdateLog(str, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                result += manager.SetProperty(str, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + str + ")：" + updateLog);
                                index++;
                            }
                            // A single commit covers all rows; any failure in the loop rolls back
                            // every update made in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception2);
                            throw exception2;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception3);
                    throw exception3;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Pairs codes with updateValues by position and updates rows by code directly, inside one
        /// transaction. There is no length check. If updateValues is shorter than codes, indexing
        /// throws IndexOutOfRangeException and the transaction is rolled back; extra values beyond
        /// the number of codes are ignored.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The object-array string.Concat builds the trace line from codes, the target column
            // and the values; both arrays must be non-null for string.Join.
            LogUtil.WriteLog(string.Concat(new object[] { " User: ", userInfo.RealName, "，服务：", this.serviceName, "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (", string.Join(",", codes), "），对应更新（列", updateField, "的值 ", string.Join(",", updateValues), "）" }));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The transaction begins right before the loop; the manager was
                            // created on the same helper, so its updates run inside it.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string str in codes)
                            {
                                // Rows are selected by a Code filter instead of being resolved to
                                // ids first, and no change description is captured, unlike
                                // SetBatchProperties.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tPayWayEntity.FieldCode, str), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The log entry records the code, the column and the raw new
                                // value, since no before-change description is taken here.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + str + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Returns the targetField values of all rows whose fieldName column is one of values.
        /// values must be non-null for the string.Join in the trace line.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] strArray = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The manager returns the array directly; it replaces the initial null
                            // only when the call succeeds.
                            strArray = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strArray;
        }

        /// <summary>
        /// Returns the targetField values of all rows matching a list of column/value conditions;
        /// the list is forwarded unchanged.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] strArray = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The manager overload takes the condition list and the target column,
                            // in the same order as this method.
                            strArray = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strArray;
        }

        /// <summary>
        /// Inserts one entity and returns the id the manager reports. On success it also sets
        /// statusCode to OKAdd's text and statusMessage to the manager's message for that code. No
        /// transaction is begun here.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tPayWayEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string str = string.Empty;
            // statusCode is cleared at the start. statusMessage is assigned only after the insert;
            // C# accepts this because every normal return passes through that assignment, while
            // exceptions leave both unset for the caller.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // AddEntity runs on the business helper, and its returned id is both
                            // the method's result and part of the log entry.
                            str = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is obtained from the manager for the code just set, so
                            // both out values describe the same outcome.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The operation-log entry is written only after a successful insert
                            // and carries the new id.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + str + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Saves changes to one entity and returns the count from UpdateEntity, setting statusCode
        /// to OKUpdate's text and statusMessage on success. No transaction is begun here.
        /// </summary>
        public int Update(BaseUserInfo userInfo, tPayWayEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change description, which is built before the update and written to the
            // log afterwards.
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The description must be taken before UpdateEntity, while the stored
                            // row still has its earlier values; taken afterwards, it would be
                            // built from the row already updated.
                            str = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity must be non-null and carry an Id; entity.Id.ToString is
                            // called here after the update has already run.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + str);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks the row with the given id as deleted through the manager and returns its count.
        /// The operation-log entry is written before the call, so it is recorded even when the
        /// deletion fails.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // Unlike most writes in this class, the log entry comes before the business
                    // operation and has no change description, only the id.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The false argument is passed to every id-based SetDeleted call in
                            // this class; its meaning belongs to the manager.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks rows matched by one column/value pair as deleted. parameter.Value must be
        /// non-null, because both the trace line and the log entry call ToString on it.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // Logged before the business call, in the same way as the first SetDeleted
                    // overload.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to fit the
                            // manager's array-taking SetDeleted overload, which is called without
                            // the false flag.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks rows matched by a list of conditions as deleted, logging the rendered conditions
        /// before the call.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The list overload of the manager is called with false as its second
                            // argument, like the id overload in SetDeleted01.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks rows with the given code as deleted. Unlike the other SetDeleted methods, it
        /// writes its operation-log entry only after the business call succeeds.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The code is turned into a one-element filter array on the Code
                            // column, the same shape SetDeleted02 uses for its caller's pair.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tPayWayEntity.FieldCode, code) });
                            // Written after success, so a failed deletion leaves only the
                            // exception-log record.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Inserts all entities in one transaction and returns only the id of the last one added.
        /// An empty array commits an empty transaction, reports OKAdd and returns string.Empty.
        /// entities must be non-null for the foreach.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tPayWayEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string str = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Beginning the transaction before creating the manager is harmless,
                            // since the manager works through the same helper and its inserts join
                            // the transaction.
                            businessDbHelper.BeginTransaction();
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            foreach (tPayWayEntity entity in entities)
                            {
                                // str is overwritten on each iteration, so earlier ids are
                                // available only through the per-entity log entries.
                                str = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + str + "）");
                            }
                            // Status values are set before the commit; if the commit throws, the
                            // exception propagates and the caller receives no return value.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All inserts become permanent together; any failing insert rolls back
                            // every one made earlier in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Updates all entities in one transaction and returns the sum of the UpdateEntity counts,
        /// reporting OKUpdate on success. For example, three entities each reporting 1 return 3.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tPayWayEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            foreach (tPayWayEntity entity in entities)
                            {
                                // Each entity's description is taken before its own update, for
                                // the same reason as in Update.
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                // entity.Id is concatenated directly, so a null Id appears as
                                // empty text in the entry instead of throwing as it would in
                                // Update.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // One commit for the whole batch; a failure in any update reaches the
                            // rollback and undoes the earlier ones.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks all the given ids as deleted with one manager call inside a transaction. The
        /// operation-log entry listing the ids is written before the business work starts. ids must
        /// be non-null for the string.Join calls.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // Written before the transaction begins, so it is recorded even when the
                    // deletion is rolled back.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The transaction wraps a single manager call that handles all ids;
                            // any rows it changes before failing are undone by the rollback.
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks rows deleted by code: it first resolves the codes to ids, then deletes by those
        /// ids in a transaction. Afterwards it logs the resolved ids rather than the codes. codes
        /// must be non-null for the trace line.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] properties = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tPayWayManager manager = new tPayWayManager(businessDbHelper, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that covers the deletion.
                            properties = manager.GetProperties(tPayWayEntity.FieldCode, codes, tPayWayEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The same id-based manager call as BatchSetDelete, fed with the ids
                            // resolved above instead of caller-supplied ones.
                            result = manager.SetDeleted(properties, false);
                            businessDbHelper.CommitTransaction();
                            // Logged only after the commit, listing the ids actually passed to
                            // SetDeleted; a failure anywhere earlier skips this entry.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", properties));
                        }
                        catch (Exception exception)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(helper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
