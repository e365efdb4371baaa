/*
 * Exposes query, update, insert and delete operations on the CanYinTable business table as a
 * remotable service (it derives from MarshalByRefObject and is marked to include exception details
 * in service faults). Almost every method runs the same way. It starts a debug timer and writes a
 * text log line, then opens a user-center connection used only for audit and exception records.
 * Next it opens a separate business connection, usually wrapped in a CanYinTableManager that does
 * the actual work. Both connections are closed in finally blocks, and the timer is stopped only on
 * success. Multi-row writes that call BeginTransaction commit after their loop and roll back in
 * the catch, while the rest run without a business transaction. Failures are recorded through
 * BaseExceptionManager and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CanYinTableService
    /// </summary>
    [System.ServiceModel.ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CanYinTableService : MarshalByRefObject, ICanYinTableService, ICanYinTableServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// CanYinTableService
        /// </summary>
        public CanYinTableService()
		{
		}
        #endregion

        #region 公有方法
        /// <summary>
        /// Passed as the service label to every BaseLogManager.Instance.Add call in this class and
        /// concatenated into most LogUtil lines, so changing it changes how this service's audit
        /// and text log entries are labelled.
        /// </summary>
        private string serviceName = "CanYinTable";

        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is constructed; because the field is
        /// readonly, a later change to BaseSystemInfo.UserCenterDbConnection is not seen by an
        /// existing instance. Each method opens its audit/exception helper with this string.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Same construction-time capture for the business database; all CanYinTable reads and
        /// writes go through a helper opened with this string, with BaseSystemInfo.BusinessDbType
        /// choosing the helper implementation.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 公用
        #region GetDataTable(DataTable) 数据表
        /// <summary>
        /// 取DataTable数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param> 
        /// <param name="fieldName">属性字段</param>
        /// <param name="values">筛选值</param> 
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName value is one of values, always ordered by the
            // sort-code column; unlike the other GetDataTable overloads the caller cannot choose
            // the order. The start marker is handed to EndDebug only on the normal path, so an
            // exception leaves the timing unfinished.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, because string.Join throws ArgumentNullException here
            // before any connection is opened; userInfo must be non-null since RealName is read
            // for the text. Example: fieldName Code with values {A1, B2} logs "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable table = new DataTable(CanYinTableEntity.TableName);
            // The user-center helper is created first and outlives the business helper; it carries
            // only the audit entry and exception records, never CanYinTable data.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the next line, because BaseLogManager writes the audit
                    // entry through this helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query runs, so a read attempt
                    // is recorded even if the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // Nesting the business helper inside the user-center try keeps dbHelper open
                    // while business errors are logged through it.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is bound to this call's business helper and user, and
                            // it is not cached, so no query state is carried between calls.
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The manager builds the IN-list condition from fieldName and values;
                            // passing FieldSortCode fixes the ordering for this overload.
                            table = canYinTableManager.GetDataTable(fieldName, values, CanYinTableEntity.FieldSortCode);
                            // Renames whatever table the manager produced to the entity's table
                            // name; a DataTable needs a non-empty TableName to be serialized, and
                            // callers get a consistently named result.
                            table.TableName = CanYinTableEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The failure is recorded through the user-center connection rather
                            // than the business one, so it can be stored even when the business
                            // connection is what failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure, and it does so before the outer finally closes dbHelper.
                            businessDbHelper.Close();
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
                    // The outer close runs last because the inner catch still needs this
                    // connection to record business exceptions.
                    dbHelper.Close();
                }
            }
            // Reached only when nothing was thrown; on failure the method leaves through the
            // rethrow and this timing end is skipped.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return table;
        }

        /// <summary>
        /// 取DataTable数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>             
        /// <param name="selectField">返回字段，不包含select和from之间的内容，如returnField=" a.id,a.name "</param> 
        /// <param name="whereSql">条件语句，不包含where，如strWhere=" Id ='1001' "</param>
        /// <param name="sort">排序字段</param> 
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Runs a free-form query whose column list and condition come in as SQL text
            // fragments, as the parameter docs describe (for example " a.id,a.name " and " Id
            // ='1001' " without the WHERE keyword). All three arguments are optional, and null
            // selectField or whereSql is passed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The fragments are written into the text log verbatim, so the log shows exactly the
            // select list, condition and sort the caller sent, before the default sort is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                                           + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column. Example: sort "" and sort
            // null both order by FieldSortCode, while "Name desc" is passed through as given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CanYinTableEntity.FieldSortCode;
            }
            DataTable table = new DataTable(CanYinTableEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Each overload uses its own audit label, so the audit trail shows which query
                    // shape was used; the text log above carries the actual arguments.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The manager receives selectField, then whereSql, then the sort
                            // already resolved above, so the default applies here too.
                            table = canYinTableManager.GetDataTable(selectField, whereSql, sort);
                            // Without this rename the returned table would carry whatever name the
                            // manager chose; callers and serialization rely on the entity table
                            // name.
                            table.TableName = CanYinTableEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return table;
        }

        /// <summary>
        /// 取DataTable数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>             
        /// <param name="parameters">查询参数</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序列</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the whereSql overload, but the condition is a list of column/value
            // pairs that the manager turns into the WHERE clause; ConvertUtil renders the list
            // only for the log text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："
                                           + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the whereSql overload: a null or empty sort becomes FieldSortCode
            // before the manager is called.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CanYinTableEntity.FieldSortCode;
            }
            DataTable table = new DataTable(CanYinTableEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is added before the business connection is even opened, so a
                    // failure to open it still leaves a record of the request.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Note the argument order: selectField comes first and the parameter
                            // list second, which differs from the public signature.
                            table = canYinTableManager.GetDataTable(selectField, parameters, sort);
                            table.TableName = CanYinTableEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return table;
        }

        /// <summary>
        /// 分页取数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">数据记录条数</param>
        /// <param name="sort">取数据的排序字段,如：a.name asc</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">返回字段，不包含select和from之间的内容，如returnField=" a.id,a.name "</param>
        /// <param name="whereSql">条件语句，不包含where，如strWhere=" id ='1001' "</param>
        /// <param name="group">分组语句，如group=" group by id "</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort,
                                            int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Pages through the table with DbLogic directly rather than through
            // CanYinTableManager, naming the table and its key column explicitly. recordCount is
            // an out value that is filled only by that DbLogic call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Unlike the GetDataTable overloads, sort is not defaulted here, so the caller must
            // supply one such as "a.name asc". Only pageIndex is written to the log, not pageSize.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                                     + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable table = new DataTable(CanYinTableEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The paging audit entry, like those of the other reads, precedes the query.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // FieldId is given to DbLogic as the key column of the table, and
                            // group is an optional grouping fragment such as " group by id ". If
                            // this call throws, recordCount is never assigned, which compiles
                            // because the method then exits by exception.
                            table = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                                    CanYinTableEntity.TableName, CanYinTableEntity.FieldId,
                                    sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged result is renamed as in the non-paged reads, so paged and
                            // full tables share one name.
                            table.TableName = CanYinTableEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return table;
        }
        #endregion

        #region GetEntity(T) 类实例
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>  
        /// <param name="id">键值</param>
        /// <returns>实体</returns>
        public CanYinTableEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by its key through the manager and returns whatever the manager
            // yields, without a null check of its own; callers handle the case of a key with no
            // row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced only by the manager's result; on failure the method
            // throws, so this initial value is not returned on an error path.
            CanYinTableEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry for the by-key load, written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The key string is handed to the manager unchanged; no trimming or
                            // format check happens in this layer.
                            entity = canYinTableManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return entity;
        }

        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>  
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public CanYinTableEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same as GetEntity, except the manager matches the code column rather than the key,
            // and the result is passed back as returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            CanYinTableEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A separate audit label distinguishes loads by code from loads by key.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The manager resolves the code; no uniqueness check of the code is
                            // made in this layer.
                            entity = canYinTableManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return entity;
        }
        #endregion

        #region GetProperty(string) 取值
        /// <summary>
        /// 根据属性编号取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>  
        /// <param name="code">属性</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one column of the row matched on the code column: the condition pair is
            // (FieldCode, code) and the target column is FieldId. Example: code "A01" asks the
            // manager for the FieldId value where FieldCode equals "A01".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                                        + code + "，获取 Id");
            // Declared without a value; the compiler accepts this because every path that reaches
            // the return assigns it through the manager call.
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Builds the single-pair condition inline and reuses the manager's
                            // generic GetProperty instead of a dedicated by-code method.
                            property = canYinTableManager.GetProperty(new KeyValuePair<string, object>(CanYinTableEntity.FieldCode, code), CanYinTableEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return property;
        }

        /// <summary>
        /// 根据属性编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>  
        /// <param name="code">属性</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but the target column is FieldName, so it returns
            // the name stored against the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The condition is on FieldCode and the target is FieldName; the value
                            // comes back as a string whatever the column's type.
                            property = canYinTableManager.GetProperty(new KeyValuePair<string, object>(CanYinTableEntity.FieldCode, code), CanYinTableEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return property;
        }

        /// <summary>
        /// 根据属性ID取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>  
        /// <param name="Id">属性</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Mirror of GetNameByCode with the condition on the key column: the pair is (FieldId,
            // Id) and the target is FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Uses the key column as the condition, so at most the row with that
                            // key supplies the name.
                            property = canYinTableManager.GetProperty(new KeyValuePair<string, object>(CanYinTableEntity.FieldId, Id), CanYinTableEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return property;
        }
        #endregion

        #region GetProperty(DataTable) 取值
        /// <summary>
        /// 根据Id取属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>  
        /// <param name="id">键</param>
        /// <param name="targetField">返回属性</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-value read by key: targetField may name any column, and the condition
            // is fixed to FieldId. Example: id "1001" and targetField FieldName return that row's
            // name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ："
                                           + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // targetField is forwarded unchanged, so the caller must pass a column
                            // name that exists in the table.
                            value = canYinTableManager.GetProperty(new KeyValuePair<string, object>(CanYinTableEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return value;
        }

        /// <summary>
        /// 根据查询条件取属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Single-value read on an arbitrary column/value condition; targetField selects which
            // column is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value must not be null: ToString is called on it here, so a null value
            // throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件："
                                        + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The condition pair goes to the manager as is, with no check of its
                            // key against the entity's fields.
                            value = canYinTableManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return value;
        }

        /// <summary>
        /// 根据查询条件取属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Like the single-condition overload, but every pair in parameters forms part of the
            // condition the manager builds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil renders the whole condition list into the log text; the rendered form is
            // for logging only and is not used in the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                                            + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The full list is forwarded; how multiple pairs are combined is
                            // decided by the manager.
                            value = canYinTableManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return value;
        }
        #endregion

        #region SetProperty 设置属性
        /// <summary>
        /// 根据Id设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">键</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the listed columns of one row by key. Unlike the reads, the audit entry
            // comes after the write and carries a change description built before the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:"
                                        + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Holds the affected-row count reported by the manager, and stays 0 only if the
            // manager reports no rows.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point; for writes it is deferred until the
                    // change has run so it can include the change log.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so whatever it reads from
                            // the row reflects the values before this update; swapping the two
                            // calls would change what is logged.
                            string updateLog = canYinTableManager.GetUpdateLog(id, parameters);
                            result = canYinTableManager.SetProperty(id, parameters);
                            // The entry goes through dbHelper, a different connection from
                            // businessDbHelper, and it is written only when the update did not
                            // throw.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves a single id from whereParameter, then updates only that id, even if the
            // condition would match more rows; use the list-condition overload to update all
            // matches.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition and the update list pass through ConvertUtil, so the log shows
            // them in the same rendered form; neither may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                                        + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The key is read through the same connection that performs the
                            // update, and that one id drives both the change log and the update.
                            string id = canYinTableManager.GetProperty(whereParameter, CanYinTableEntity.FieldId);
                            string updateLog = canYinTableManager.GetUpdateLog(id, parameters);
                            result = canYinTableManager.SetProperty(id, parameters);
                            // The audit text records the resolved id rather than the original
                            // condition, so the trail points at the concrete row changed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 根据多个条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Finds every id matching all whereParameters, then updates them one at a time and
            // adds up the per-row counts. No business transaction is opened, so nothing here rolls
            // back earlier rows if a later one throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                                        + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The id lookup and the updates share one manager and connection; the
                            // ids are fetched once, before any row is changed.
                            string[] ids = canYinTableManager.GetProperties(whereParameters, CanYinTableEntity.FieldId);
                            // An empty ids array leaves result at 0 and writes no audit entries.
                            foreach (string id in ids)
                            {
                                string updateLog = canYinTableManager.GetUpdateLog(id, parameters);
                                // Counts accumulate across rows. Example: three matching ids that
                                // each update one row give a result of 3.
                                result += canYinTableManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 根据字段值数组设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose name column matches any entry in
            // values, inside a single business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, since string.Join throws on a null array before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
                                        + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and all
                            // updates run inside it; the commit comes only after the loop
                            // finishes.
                            businessDbHelper.BeginTransaction();
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Maps the condition column and values to keys; values that match no
                            // row contribute no id.
                            string[] ids = canYinTableManager.GetProperties(name, values, CanYinTableEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Each row's change log is built just before that row's update, so
                                // it reflects the row's prior state.
                                string updateLog = canYinTableManager.GetUpdateLog(id, parameter);
                                result += canYinTableManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits every update of the loop together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the updates of this call's business transaction;
                            // audit entries already written through dbHelper belong to the other
                            // connection and are not part of it.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 根据字段值数组设置多个属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair overload but applies a list of column updates, and when the
            // condition column is the key it skips the lookup query.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
                                        + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // As in the other transactional writes, the transaction begins before
                            // the ids are resolved.
                            businessDbHelper.BeginTransaction();
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // ToLower makes the key test case-insensitive, so "Id", "ID" and "id"
                            // all take the direct path; name must not be null because ToLower is
                            // called on it.
                            if (name.ToLower() != "id")
                            {
                                // For any other column, values are mapped to keys through a query,
                                // so only rows that exist contribute ids.
                                ids = canYinTableManager.GetProperties(name, values, CanYinTableEntity.FieldId);
                            }
                            else
                            {
                                // The values are used as keys after ToString, and a null element
                                // stays null. Example: values {1001, "A7", null} become {"1001",
                                // "A7", null}; this path does not check that these keys exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Every resolved id gets its own change log, update and audit entry,
                            // in array order.
                            foreach (string id in ids)
                            {
                                string updateLog = canYinTableManager.GetUpdateLog(id, parameters);
                                result += canYinTableManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every id has been processed; an exception on
                            // any id goes to the rollback below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 按Id批量对应更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">键数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">对应的更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids[i] with updateValues[i] and sets updateField on each row to its own value,
            // all in one transaction. Example: ids {"1","2"}, updateField Name and updateValues
            // {"X","Y"} set row 1 to X and row 2 to Y; the result is the sum of the reported row
            // counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays must be non-null, because string.Join throws on a null array before any
            // work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("
                                        + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This method writes an opening audit entry before any change, plus one entry
                    // per row afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The length check runs before BeginTransaction, so a mismatched call
                            // changes no data. Example: three ids with two values throws here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is recorded explicitly here, then thrown into the
                                // catch blocks below.
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            businessDbHelper.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids, which is
                            // why the two lengths must match.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The pair for this row is rebuilt for the change log and again
                                // for the update; both carry the same field and value.
                                string updateLog = canYinTableManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                result += canYinTableManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // A single commit covers every paired update.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 按编号批量对应更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">对应的更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same pairing as SetBatchProperties but keyed by code: codes[i] selects rows through
            // the manager's condition overload of SetProperty, with no id lookup and no up-front
            // length check. If codes is longer than updateValues, indexing past the end throws
            // IndexOutOfRangeException and the catch rolls back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                                        + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is built but before the
                            // first update, so all code-based updates commit together.
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // The condition is (FieldCode, code) and the update is
                                // (updateField, the value at the same index); result adds whatever
                                // row count the manager reports for each code.
                                result += canYinTableManager.SetProperty(new KeyValuePair<string, object>(CanYinTableEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // No GetUpdateLog is used here, so the audit text records only the
                                // code, the field and the new value, not the prior values.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(),
                                                            "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }
        #endregion

        #region GetProperties 取多属性
        /// <summary>
        /// 根据字段值数组取属性数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for every row whose fieldName is in values, as a string array;
            // the lookup itself is the manager's.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values must not be null, as string.Join throws on a null array here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                                        + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] properties;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The three arguments are forwarded unchanged; the shape of the
                            // returned array is decided by the manager.
                            properties = canYinTableManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return properties;
        }

        /// <summary>
        /// 根据条件取属性数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the IN-list overload, but the rows are selected by the condition pairs in
            // whereParameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                                        + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] properties;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Every condition pair goes to the manager, which returns one
                            // targetField value per matching row.
                            properties = canYinTableManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return properties;
        }
        #endregion
        #endregion

        #region 增删改
        #region 增
        /// <summary>
        /// 增加方法
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, CanYinTableEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key the manager reports. statusCode is set to
            // OKAdd only after AddEntity returns, and statusMessage is the text the manager gives
            // for that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string id = string.Empty;
            // statusCode starts empty, but statusMessage has no initial value and is assigned only
            // on success; this compiles because every failure path leaves by exception.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The entity is passed as received; any key generation or field
                            // defaults happen inside the manager.
                            id = canYinTableManager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = canYinTableManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert so it can include the
                            // new id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return id;
        }
        #endregion

        #region 改
        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, CanYinTableEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity by its key. The change log is captured before UpdateEntity runs,
            // and the audit entry comes after it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Initialised empty; it is filled before the update so the audit line can show what
            // changed.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager manager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Must come before UpdateEntity: anything it reads from the stored row
                            // is the row's state before the change.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // The success code is set only after UpdateEntity returns, so a thrown
                            // update leaves statusCode empty.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the update, so it records only changes that completed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">键</param>
        /// <returns>影响条数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted by key through the manager's SetDeleted, and returns the
            // row count it reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Here the audit entry is written before the change, so it exists even when
                    // SetDeleted then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // No transaction is opened for this single-row change.
                            result = canYinTableManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响条数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks the rows matching one column/value pair as deleted; parameter.Value is
            // dereferenced for the log text, so a null value throws before the business connection
            // opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                                        + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is written into the audit text before any change is made.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The pair goes straight to the manager; which rows it flags is
                            // decided there.
                            result = canYinTableManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响条数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks the rows matching a list of condition pairs as deleted, with the list written
            // into both the text log and the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The list is forwarded unchanged; the returned count is the
                            // manager's.
                            result = canYinTableManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">参数</param>
        /// <returns>影响条数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks rows by code; unlike the other single deletes, the audit entry here is written
            // only after the change succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // Reuses the condition overload with the pair (FieldCode, code)
                            // instead of resolving the key first.
                            result = canYinTableManager.SetDeleted(new KeyValuePair<string, object>(CanYinTableEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }
        #endregion
        #endregion

        #region 特殊表相关
        #region 批量
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>键值数组</returns>
        public string BatchAdd(BaseUserInfo userInfo, CanYinTableEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in one transaction. Because id is overwritten on every pass, the
            // returned string is the key of the last entity inserted, or empty when entities is
            // empty. Example: three entities getting keys 7, 8 and 9 return "9".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the first insert so that all inserts
                            // commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            foreach (CanYinTableEntity entity in entities)
                            {
                                // Each insert gets its own audit entry carrying that entity's new
                                // key.
                                id = canYinTableManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status is set after the loop, so OKAdd here means every entity
                            // was inserted; an exception on any entity rolls all of them back.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = canYinTableManager.GetStateMessage(statusCode);
                            // The commit comes after the status message lookup, so a failure in
                            // GetStateMessage also rolls back the inserts.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return id;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CanYinTableEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and returns the sum of the row counts
            // reported by UpdateEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            foreach (CanYinTableEntity entity in entities)
                            {
                                // As in Update, the change log for each entity is taken before
                                // that entity is written.
                                string updateLog = canYinTableManager.GetUpdateLog(entity);
                                result += canYinTableManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set after the loop, so OKUpdate covers the whole batch.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = canYinTableManager.GetStateMessage(statusCode);
                            // One commit for the whole batch; an exception on any entity goes to
                            // the rollback below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">键数组</param>
        /// <returns>影响条数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given keys as deleted with a single manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids must not be null; string.Join throws on a null array here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
                                           + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists every key before any change is made.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole array goes to the manager at once, and result is the count
                            // it reports.
                            result = canYinTableManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">键数组</param>
        /// <returns>影响条数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Converts codes to keys with one query, then marks those keys as deleted inside a
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："
                                           + string.Join(",", codes));
            int result = 0;
            string[] id = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            CanYinTableManager canYinTableManager = new CanYinTableManager(businessDbHelper, userInfo);
                            // The code-to-key lookup runs before BeginTransaction, so it is
                            // outside the transaction; codes with no matching row add no keys.
                            id = canYinTableManager.GetProperties(CanYinTableEntity.FieldCode, codes, CanYinTableEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Only the resolved keys are flagged, so the result reflects rows
                            // found by the lookup, not the number of codes sent.
                            result = canYinTableManager.SetDeleted(id);
                            businessDbHelper.CommitTransaction();
                            // The audit text lists the resolved keys, not the codes, and it is
                            // written only after the commit succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id："
                                                                + string.Join(",", id));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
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
            return result;
        }
        #endregion
        #endregion
        #endregion
    }
}
