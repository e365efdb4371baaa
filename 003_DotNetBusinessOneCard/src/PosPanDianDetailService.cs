/*
 * Provides create, read, update, property and soft-delete operations for PosPanDianDetail rows as
 * a WCF service. IncludeExceptionDetailInFaults sends exception details to callers in faults, and
 * deriving from MarshalByRefObject lets the service also be remoted by reference. Every public
 * method has the same shape. It starts a debug timer and writes a text trace line. It opens a
 * user-center connection for audit and exception logging, then opens a second, business-database
 * connection for the actual work, done by a PosPanDianDetailManager (or DbLogic, for paging) bound
 * to that connection. Finally it closes both connections in reverse order and stops the timer. The
 * only state shared between calls is the service name and the two connection strings fixed when
 * the instance is built. The methods named Batch* also wrap their business work in a transaction
 * on the business connection, while audit rows keep going through the separate user-center helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;

using DotNet.Business;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PosPanDianDetail Service
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PosPanDianDetailService : MarshalByRefObject, IPosPanDianDetailService, IPosPanDianDetailServiceAuto
    {

        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "PosPanDianDetail";

        /// <summary>
        /// 用户中心数据库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Nothing is set up here. serviceName and both connection strings are assigned by field
        /// initializers as the instance is built. BaseSystemInfo's connection settings are
        /// therefore read once per instance, and a later change to them is not seen by a service
        /// object that already exists.
        /// </summary>
        public PosPanDianDetailService()
        {
        }


        /// <summary>
        /// 按指定列获取集合
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段名匹配值列表</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug needs at the end of the method. If
            // any exception escapes, the rethrow skips EndDebug, so a failed call records a start
            // but no end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Writes a text trace before either database is touched. userInfo must be non-null
            // because RealName is read from it. values must be non-null because string.Join throws
            // ArgumentNullException for a null array. Example: fieldName "Code" with values
            // {"A1","B2"} is traced as "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // A placeholder named after the entity table. On success it is replaced by the
            // manager's result, and on failure the method throws rather than returning it.
            DataTable returnValue = new DataTable(PosPanDianDetailEntity.TableName);

            // The user-center helper is opened first and stays open around all business work,
            // because every audit entry and every exception log in this method is written through
            // it. The using block disposes it even when its finally is reached by a throw.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center database named by the connection string captured at
                    // construction, using the database type from BaseSystemInfo.UserCenterDbType.
                    // A failure here skips the business connection entirely and lands in the outer
                    // catch.
                    dbHelper.Open(UserCenterDbConnection);
                    // Read methods add their audit entry before the query runs. The access is
                    // therefore recorded even if the query later fails or returns nothing.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The inner try owns the business connection. Its catch logs the failure
                        // through the still-open user-center helper and rethrows. Its finally
                        // closes the business connection before control returns to the outer
                        // block.
                        try
                        {
                            // Opens the business database, whose type comes from
                            // BaseSystemInfo.BusinessDbType and which may be a different kind of
                            // database from the user-center one.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is created for each call, bound to the business helper
                            // just opened and to the caller's userInfo. It is only valid while
                            // that connection is open, so it must not be kept past this block.
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Asks for rows whose fieldName value is one of values, ordered by the
                            // entity's sort-code column; no sort order can be chosen by the caller
                            // in this overload.
                            returnValue = manager.GetDataTable(fieldName, values, PosPanDianDetailEntity.FieldSortCode);
                            // Resets the table name so that callers always receive a table named
                            // PosPanDianDetailEntity.TableName, whatever name the manager's query
                            // gave it.
                            returnValue.TableName = PosPanDianDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs through dbHelper, the user-center connection, which is still
                            // open here because the outer try has not yet reached its finally.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception is caught again by the outer catch, so a
                            // single failure in the business block reaches LogException a second
                            // time there.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure, so the business connection is
                            // always released before the user-center connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the user-center open and of the audit call, as well as
                    // anything rethrown from the inner business block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business connection, because exception logging from
                    // the inner block may still need it open.
                    dbHelper.Close();
                }
            }


            // Reached only when no exception escaped. The elapsed time is measured against the
            // marker taken at the start.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 获取集合
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">Select列</param>
        /// <param name="whereSql">Where条件</param>
        /// <param name="sort">SortCode</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // selectField, whereSql and sort are concatenated as given, so a null argument shows
            // up as empty text in the trace line rather than failing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column. Example: sort = "" becomes
            // PosPanDianDetailEntity.FieldSortCode, while any non-empty sort string is passed
            // through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PosPanDianDetailEntity.FieldSortCode;
            }

            DataTable returnValue = new DataTable(PosPanDianDetailEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry carries the 02 label, which tells this overload apart from
                    // the fieldName/values overload and the parameter-list overload in the audit
                    // log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged. sort is the
                            // only argument given a default above, and whereSql is free condition
                            // text supplied by the caller.
                            returnValue = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is reset after the call, so a caller can rely on the table
                            // name even when selectField limits the returned columns.
                            returnValue.TableName = PosPanDianDetailEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 获取集合，可以使用参数化条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数状态值类</param>
        /// <param name="selectField">Select列</param>
        /// <param name="sort">SortCode</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list is rendered to text by ConvertUtil.ParametersToString only for
            // this trace line. The query itself receives the list, not that text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same empty-sort rule as the whereSql overload: null or "" becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = PosPanDianDetailEntity.FieldSortCode;
            }

            DataTable returnValue = new DataTable(PosPanDianDetailEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit label 03 identifies the parameter-list variant of GetDataTable.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's own
                            // signature: selectField comes first, then the parameter list, then
                            // sort.
                            returnValue = manager.GetDataTable(selectField, parameters, sort);
                            returnValue.TableName = PosPanDianDetailEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">要查询的列</param>
        /// <param name="whereSql">查询条件语句</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The trace records the columns, condition, sort and page index. pageSize and group do
            // not appear in it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable returnValue = new DataTable(PosPanDianDetailEntity.TableName);

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Paged reads are audited before the query, like the other read methods, under
                    // their own label.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, passing the
                            // table name and the Id column. recordCount is filled through
                            // DbLogic's out parameter. Unlike the other query methods, sort is not
                            // defaulted here, so a null or empty sort reaches DbLogic exactly as
                            // given, and group is passed along unchanged.
                            returnValue = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, PosPanDianDetailEntity.TableName, PosPanDianDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed after the paging call so the result matches the table names
                            // used by the GetDataTable overloads.
                            returnValue.TableName = PosPanDianDetailEntity.TableName;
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
        /// <summary>
        /// 获取 实体对象(ID)
        /// </summary>

        public PosPanDianDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // id is concatenated into the trace, so a null id appears as empty text here and fails
            // only later, if at all.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager returns. Because failures throw rather than return, the
            // caller only ever gets the manager's result.
            PosPanDianDetailEntity returnValue = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Whatever the manager returns for an id that matches no row is passed
                            // straight back to the caller without any check.
                            returnValue = manager.GetEntity(id);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 获取 实体对象(Code)
        /// </summary>

        public PosPanDianDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The trace names the method GetEntityByCode, while the audit entry below uses a
            // descriptive label. Searching the two logs needs the two different strings.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            PosPanDianDetailEntity returnValue = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Looks up by the code column instead of the primary key. Matching on
                            // code is left entirely to the manager.
                            returnValue = manager.GetEntityByCode(code);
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


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据编号取Id
        /// </summary>

        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned on purpose. Every path that reaches the return passes through the
            // assignment in the inner try, and every failure throws instead, so the compiler
            // accepts the definite assignment.
            string returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Builds a single Code = code condition and reads back only the Id
                            // column. If more than one row carries the same code, which row's Id
                            // comes back is decided by manager.GetProperty.
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // 返回 Id
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldCode, code), PosPanDianDetailEntity.FieldId);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>

        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Same definite-assignment pattern as GetIdByCode: only the successful inner path
            // assigns it.
            string returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Same code condition as GetIdByCode, but reads the name column
                            // instead of the Id column.
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // 返回 Name
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldCode, code), PosPanDianDetailEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 根据主键获取名称
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The parameter here is spelled Id, not id; the trace shows it after the "Id：" label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Builds an Id = Id condition and reads the name column. It behaves
                            // like GetProperty(userInfo, Id, FieldName), apart from the trace and
                            // audit labels.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldId, Id), PosPanDianDetailEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取单一属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">要获取列</param>
        /// <returns>要获取列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both the id and the requested column are traced so that a failed lookup can be
            // matched to its inputs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The condition is always the Id column. targetField can be any column
                            // name the caller supplies and is handed to the manager unchecked.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldId, id), targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 取单一属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">要获取列</param>
        /// <returns>要获取列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value must be non-null, because ToString is called on it for this trace
            // before any connection is opened. A null Value therefore fails before any database
            // work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The single key/value condition is passed through as is, so any
                            // column, not only Id or Code, can serve as the lookup key.
                            returnValue = manager.GetProperty(parameter, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取单一属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">要获取的目标列</param>
        /// <returns>要获取列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The whole condition list is rendered into the trace, which allows multi-column
            // lookups to be reproduced from the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // All conditions in the list go to the manager in one call, which
                            // returns a single value of targetField.
                            returnValue = manager.GetProperty(parameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 设置单一属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">要设置的列值</param>
        /// <returns>影响数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The trace shows the target id and every column/value pair to be written, before
            // anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Write methods open the business connection without adding an audit entry
                    // first. The audit entry is written only after the update succeeds and
                    // includes the change description.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The change description is built before SetProperty runs. Anything it
                            // reads from the stored row therefore reflects the values as they were
                            // before this update. Swapping these two lines would describe the row
                            // after the change.
                            string logText = manager.GetUpdateLog(id, parameters);
                            // Holds the count the manager reports for this single-id update and
                            // returns it unchanged to the caller.
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit entry is written only once the update has returned,
                            // combining the id with the description prepared before the change.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 设置单一属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要设置的列值</param>
        /// <returns>影响数量</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> whereParameter, List<KeyValuePair<string,object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Both the single condition and the update list are rendered through ConvertUtil for
            // the trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The single condition is first resolved to one Id, and the update
                            // then runs by that Id. Only the row whose Id GetProperty returns is
                            // changed, even if several rows match whereParameter.
                            string Id = manager.GetProperty(whereParameter, PosPanDianDetailEntity.FieldId);
                            // The change description is built before the update here too, keyed by
                            // the resolved Id rather than by the original condition.
                            string logText = manager.GetUpdateLog(Id, parameters);
                            returnValue = manager.SetProperty(Id, parameters);
                            // The audit text uses the resolved Id, so the log shows which row was
                            // actually changed for the given condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + Id + ")：" + logText);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 设置单一属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要设置的列值</param>
        /// <returns>影响数量</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, List<KeyValuePair<string,object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The trace records the full condition list and the full update list before any lookup
            // runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Unlike SetProperty02, every row matching the condition list is
                            // found, not just one.
                            string[] ids = manager.GetProperties(whereParameters, PosPanDianDetailEntity.FieldId);
                            // Each id gets its own change description, update and audit entry, in
                            // that order. returnValue adds up the counts. Example: two matching
                            // ids that each update one row give 2, and no matching ids leave it at
                            // 0.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 设置多个属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">键名</param>
        /// <param name="values">键值数组</param>
        /// <param name="parameter">更新列值</param>
        /// <returns>影响数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values must be non-null for string.Join. The condition is traced as
            // name:value1,value2.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int returnValue = 0;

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
                            // The transaction starts before the id lookup and covers every update
                            // in the loop. A failure on any id therefore rolls back the updates
                            // already made for earlier ids.
                            businessDbHelper.BeginTransaction();
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The name/values pair always goes through a lookup, even when name is
                            // the Id column; SetProperty05 skips the lookup in that case.
                            string[] ids = manager.GetProperties(name, values, PosPanDianDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Only one column/value pair is applied to each row here;
                                // SetProperty05 applies a list of pairs.
                                string logText = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                // One audit entry per updated id, written through dbHelper on the
                                // user-center connection rather than through the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Committed only after every id has been described, updated and
                            // audited.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business changes made so far. Audit entries already
                            // written went through dbHelper, which is not part of this
                            // transaction.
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


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 设置多个属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">键名</param>
        /// <param name="values">键值数组</param>
        /// <param name="parameters">更新列值</param>
        /// <returns>影响数量</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // Same trace layout as SetProperty04, but with a list of updates. values must be
            // non-null for string.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;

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
                            // One transaction covers the lookup or conversion and every update
                            // that follows.
                            businessDbHelper.BeginTransaction();
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The lookup is skipped when name is "id" in any letter case, since
                            // ToLower maps "ID" and "Id" to "id". Example: name "ID" with values
                            // {5, 8} gives ids {"5","8"} directly, while any other column name
                            // runs GetProperties to find the matching Ids. name must be non-null,
                            // or ToLower throws.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, PosPanDianDetailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // On the direct path, a null entry in values becomes a null id and is
                            // passed to GetUpdateLog and SetProperty as it is. Ids given directly
                            // are not checked against the table before the loop.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                // Counts from each id are summed. Example: three ids whose updates
                                // each touch one row return 3.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Committed only after the whole loop has finished; a throw at any id
                            // rolls back all of them.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量对应设置指定属性的值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">Id数组集合</param>
        ///<param name="updateField">属性名</param>
        /// <param name="updateValues">与Ids对应的属性值数组集合</param>
        /// <returns>影响数量</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ids and updateValues must both be non-null, since both go through string.Join for
            // the trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, this one adds an audit entry marking the
                    // start before any work, followed later by one entry for each updated row.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Precondition: exactly one update value per id. Example: ids
                            // {"7","9"} with updateValues {"A"} fails here, before any row is
                            // changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction begins only after the length check has passed.
                            businessDbHelper.BeginTransaction();

                            // i walks through updateValues in step with the foreach over ids,
                            // pairing the two arrays by position.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Example: ids {"7","9"} with updateValues {"A","B"} sets
                                // updateField to A on row 7 and to B on row 9. If each update
                                // touches one row, returnValue ends at 2.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text for each row is the description built just before
                                // its update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                i++;
                            }

                            // Committed once every id has been paired with its value and updated.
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


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量对应设置指定属性的值(按编号)
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">编号数组集合</param>
        ///<param name="updateField">属性名</param>
        /// <param name="updateValues">与编号对应的属性值数组集合</param>
        /// <returns>影响数量</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // codes and updateValues must both be non-null for the two string.Join calls in the
            // trace.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;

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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The transaction begins before the loop, so all code-based updates
                            // commit together or roll back together.
                            businessDbHelper.BeginTransaction();

                            // There is no length check in this method. updateValues must hold at
                            // least as many entries as codes, because updateValues[i] is read for
                            // each code. Extra values are ignored. A shorter array throws inside
                            // the transaction, which the catch then rolls back.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates directly by code condition, with no step that resolves
                                // Ids first and no change description. returnValue adds whatever
                                // count the manager reports for rows carrying that code.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // The audit text records the code, the column and the raw new
                                // value rather than a before-and-after description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

                                i++;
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


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段名匹配值列表</param>
        /// <param name="targetField">要获取的目标列</param>
        /// <returns>要获取列的值的数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // values must be non-null for string.Join. The trace shows the condition in "field in
            // (...)" form.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName is one of
                            // values, as a string array.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 取多属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">合并条件集合</param>
        /// <param name="targetField">要获取的目标列</param>
        /// <returns>要获取列的值的数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // The condition list is rendered for the trace together with the column whose values
            // are wanted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] returnValue;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    // 获取连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The whole condition list goes to the manager in one call, which
                            // returns an array of targetField values.
                            returnValue = manager.GetProperties(whereParameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, PosPanDianDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Stays empty until AddEntity returns the new key, which is what the caller receives.
            string returnValue = string.Empty;
            // statusCode is cleared first. statusMessage is set only on success, which the
            // compiler allows because every failing path throws instead of returning.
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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);

                            // AddEntity returns the key of the inserted row. That key is returned
                            // to the caller and also written into the audit text.
                            returnValue = manager.AddEntity(entity);
                            // On success statusCode is always OKAdd as text, and the message is
                            // looked up from that code through the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Audited only after the insert has returned, so the entry can name
                            // the new key.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响数量</returns>
        public int Update(BaseUserInfo userInfo, PosPanDianDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try so that it is in scope for the audit call. It is filled
            // before the update runs.
            string logText = string.Empty;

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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The change description is built from the entity before UpdateEntity
                            // writes it. Anything it reads from the stored row is therefore the
                            // pre-update state.
                            logText = manager.GetUpdateLog(entity);
                            // The count of affected rows reported by the manager, returned
                            // unchanged.
                            returnValue = manager.UpdateEntity(entity);
                            // statusCode is OKUpdate whenever UpdateEntity returns without
                            // throwing, whatever count it reported.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);


                            // entity.Id must be non-null, because ToString is called on it while
                            // building the audit text, after the update has already run.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除标记
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响数量</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Deletion requests are audited before the business call, unlike
                    // SetDeletedByCode, which audits afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Marks the row with this primary key. The second argument, false, is
                            // passed to the manager as given.
                            returnValue = manager.SetDeleted(id, false);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除标记
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响数量</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs here and again in the audit text, so a null Value
            // throws before any row is marked.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so that the
                            // manager's array-based SetDeleted can be used.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 置删除标记
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数状态值类</param>
        /// <returns>影响数量</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit text records the full condition list rendered by ConvertUtil,
                    // before anything is marked.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Unlike SetDeleted02, which passes only an array, this passes the
                            // list together with the false flag.
                            returnValue = manager.SetDeleted(parameters, false);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }


        /// <summary>
        /// 按编号置删除标记
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响数量</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Builds a single Code = code condition and marks the matching rows,
                            // with no Id lookup first.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] {
                                new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldCode, code)
                            });
                            // Audited only after the manager call has returned, with the code as
                            // the audit text.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量增加记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体对象列表</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, PosPanDianDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each pass of the loop, so the method returns the key of the last
            // entity added. With an empty array it stays empty.
            string returnValue = string.Empty;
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
                            // All inserts share one transaction, so either every entity is added
                            // or, on a failure, none of them are.
                            businessDbHelper.BeginTransaction();

                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);

                            foreach (PosPanDianDetailEntity entity in entities)
                            {
                                // Each AddEntity result replaces the previous one; keys of earlier
                                // entities reach only the audit log.
                                returnValue = manager.AddEntity(entity);

                                // One audit entry per inserted entity, carrying its new key.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }

                            // Status is OKAdd once the loop has ended, including when entities is
                            // empty.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commit comes after the status is set; a throw before this point
                            // rolls back every insert in the batch.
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量更新记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体对象列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响数量</returns>
        public int BatchUpdate(BaseUserInfo userInfo, PosPanDianDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int returnValue = 0;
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
                            // One transaction spans all entity updates, so a failure on any entity
                            // undoes the earlier ones.
                            businessDbHelper.BeginTransaction();
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Each entity is described, updated and audited in turn. returnValue
                            // adds up the counts, so three entities that each update one row
                            // return 3.
                            foreach (PosPanDianDetailEntity entity in entities)
                            {
                                string logText = manager.GetUpdateLog(entity);
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            // Status is OKUpdate once every entity has been processed; an empty
                            // array also ends here with a count of 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 批量置删除标记
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响数量</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            // ids must be non-null for string.Join in both the trace and the audit text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // One audit entry lists all ids. It is written before the business connection
                    // is even opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // A single manager call handles the whole array inside the transaction
                            // rather than one call per id. false is passed through as in the other
                            // SetDeleted calls.
                            returnValue = manager.SetDeleted(ids, false);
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }

        /// <summary>
        /// 按编号批量置删除标记
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编码数组</param>
        /// <returns>影响数量</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            // Declared outside the using blocks; it is filled by the code lookup and reused for
            // the audit text.
            string[] ids = null;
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
                            PosPanDianDetailManager manager = new PosPanDianDetailManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction starts, so the
                            // lookup itself runs outside it.
                            ids = manager.GetProperties(PosPanDianDetailEntity.FieldCode, codes, PosPanDianDetailEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Marks the resolved ids in one call, passing false as BatchSetDelete
                            // does.
                            returnValue = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Audited after the commit, listing the resolved Ids rather than the
                            // codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return returnValue;
        }
    }
}
