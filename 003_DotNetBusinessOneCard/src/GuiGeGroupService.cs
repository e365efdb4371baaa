/*
 * Exposes create, read, update and soft-delete operations on the GuiGeGroup table as a service,
 * and each public method follows the same shape. It starts a debug timer and writes a text log
 * line. It then opens a user-center connection for audit and exception records and a business
 * connection for the data itself, and hands the work to a GuiGeGroupManager bound to that business
 * connection (paging goes through DbLogic instead). The two connections are nested, so the
 * user-center helper is open whenever business work runs and is closed after it. The batch methods
 * and the SetProperty overloads that take a field name with a value array wrap their business-side
 * work in a transaction on the business helper; audit entries go to the other connection and are
 * not part of it. Errors are logged through BaseExceptionManager and rethrown, so callers get the
 * exception rather than a status value.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF send the details of a failing call's exception back
    /// to the client in the fault, which pairs with the rethrow in each catch below. Deriving from
    /// MarshalByRefObject lets an instance be used by reference across remoting application-domain
    /// boundaries. Each call creates, opens and closes its own helpers and its own manager, so
    /// nothing opened by one call is reused by another.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class GuiGeGroupService : MarshalByRefObject, IGuiGeGroupService, IGuiGeGroupServiceAuto
    {
        /// <summary>
        /// Service name passed into each audit entry and into most text log lines. It is not
        /// readonly, but nothing in this class assigns it after initialization.
        /// </summary>
        private string serviceName = "GuiGeGroup";
        /// <summary>
        /// Field initializers run once per instance, so this connection string is read from
        /// BaseSystemInfo when the service object is constructed; a later change in BaseSystemInfo
        /// reaches only instances created afterwards. This connection carries the audit and
        /// exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Captured the same way as the user-center string, but it points at the database that
        /// actually holds the GuiGeGroup rows and that the manager and DbLogic query.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表(指定字段)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">指定字段</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches one of values. This overload takes
            // no sort argument, so FieldSortCode is used every time. The start value returned here
            // is handed to EndDebug at the end, and that is reached only when no exception
            // escapes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null because string.Join throws ArgumentNullException on a null
            // array, and userInfo must be non-null because RealName is read; both happen before
            // any connection opens. Example: fieldName "Code" with values {"A","B"} is logged as
            // Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Gives the variable a named table to start with. On success the manager's result
            // replaces it, and on failure the method throws, so this placeholder is never
            // returned.
            DataTable dataTable = new DataTable(GuiGeGroupEntity.TableName);
            // The user-center helper is opened first and closed last. The audit entry and any
            // exception log raised by the inner business block are written through it, so it has
            // to outlive the business helper.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The read is audited before the business query runs, so an attempt is
                    // recorded even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second, independent helper for the business database. GuiGeGroup rows live
                    // there and not in the user-center database.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this open business helper and to the
                            // caller's user info and does the data work. The service only
                            // surrounds it with connections, logging and error handling.
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            dataTable = manager.GetDataTable(fieldName, values, GuiGeGroupEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the result
                            // carries the entity table name whatever the manager produced. A
                            // DataTable without a name cannot be serialized, and that matters when
                            // the table is returned through the service.
                            dataTable.TableName = GuiGeGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Inner failures are written to the exception log through the
                            // user-center helper and rethrown. The rethrown exception then reaches
                            // the outer catch, which logs it again, so one business-side failure
                            // produces two exception entries.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is closed
                            // before control returns to the outer block; the using statement then
                            // disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection and from the audit
                    // write, as well as exceptions rethrown by the inner block. Each is logged
                    // before it is rethrown to the caller.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs on both paths, so the user-center connection is released even when the
                    // call ends in an exception.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only on success. When an exception is thrown above, the method leaves
            // through the rethrow and no end-of-debug record is made.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段列表</param>
        /// <param name="whereSql">条件Sql</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows chosen by a caller-built condition string and field list. sort falls
            // back to the entity's sort-code field; selectField and whereSql go to the manager as
            // given, including null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null and empty are both replaced. For example, sort "" becomes FieldSortCode, while
            // sort "Name DESC" is passed through untouched.
            if (string.IsNullOrEmpty(sort))
            {
                sort = GuiGeGroupEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(GuiGeGroupEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the business query, as in the first overload. Its own label
                    // lets the three GetDataTable variants be told apart in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // selectField and whereSql reach the manager exactly as received; how
                            // a null field list or condition is treated is decided there.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Named again for the same reason as in the first overload: the table
                            // has to carry a name to travel through the service.
                            dataTable.TableName = GuiGeGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then logged again by the outer catch before the
                            // exception reaches the caller.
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
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">返回字段列表</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the condition-string overload, but the condition arrives as a list of
            // column/value pairs that is handed to the manager instead of raw text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list for the text log only. The list
            // itself goes unchanged to the manager below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                // As in the condition-string overload, a null or empty sort is replaced, so the
                // query always gets a sort key.
                sort = GuiGeGroupEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(GuiGeGroupEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the parameter list, then sort.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = GuiGeGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
            return dataTable;
        }

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回字段列表</param>
        /// <param name="whereSql">查询Sql</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows plus the total match count. It goes through
            // DbLogic.GetDataTableByPage rather than the manager, with FieldId passed as the key
            // column. Unlike the GetDataTable overloads, a null or empty sort is not replaced here
            // and reaches DbLogic as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records pageIndex but not pageSize or group, so two calls that differ only
            // in page size or grouping leave identical log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(GuiGeGroupEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    helper.Open(UserCenterDbConnection);
                    // Audited before paging runs, so a failed page request is still recorded.
                    BaseLogManager.Instance.Add(helper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is an out parameter and only this call assigns it. Every
                            // other path out of the method throws, which is why the compiler
                            // accepts the final return. The table name, key column, sort, page
                            // index and size, field list, condition and grouping all go straight
                            // to DbLogic, which does the paging.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, GuiGeGroupEntity.TableName, GuiGeGroupEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Named so the page carries the entity table name when it is returned
                            // through the service.
                            dataTable.TableName = GuiGeGroupEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged through the user-center helper here, then again in the outer
                            // catch.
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
            return dataTable;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public GuiGeGroupEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager. entity starts as null and is
            // replaced by whatever GetEntity returns; what an unknown id yields is decided by the
            // manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            GuiGeGroupEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry comes before the read, as in the other query methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The id string is passed as received, with no trimming or checks in
                            // this layer.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public GuiGeGroupEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity but keyed on the code column. If several rows share a code,
            // which one comes back is decided by the manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            GuiGeGroupEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup, so a failed code lookup is still
                    // recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 根据Code取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up the Id of the row whose Code equals code through the manager's single-value
            // GetProperty with a one-pair condition; no entity object is built.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Not initialized here. It is assigned only inside the inner try, and each catch
            // rethrows, so it is definitely assigned wherever the final return is reached.
            string id;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The condition pair is (FieldCode, code) and the target column is
                            // FieldId. For example, code "G01" yields that row's Id; what comes
                            // back when no row matches is whatever GetProperty returns.
                            id = manager.GetProperty(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldCode, code), GuiGeGroupEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but it reads FieldName instead of FieldId from the row
            // matched by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // Only the target column differs from GetIdByCode: (FieldCode, code)
                            // picks the row and FieldName is read from it.
                            name = manager.GetProperty(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldCode, code), GuiGeGroupEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 按用户标识取姓名
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reads FieldName for the row whose FieldId equals Id, using the same manager call as
            // the two code-based lookups.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The condition column here is FieldId, so this is a primary-key
                            // lookup, while GetIdByCode and GetNameByCode match on FieldCode.
                            name = manager.GetProperty(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldId, Id), GuiGeGroupEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one column, named by targetField, from the row with the given id. The
            // string.Empty start value is replaced by the manager's value on success, and failures
            // throw, so that start value never reaches the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // targetField is a caller-chosen column name passed on unchanged. The
                            // id is wrapped as a (FieldId, id) pair, so this single-pair manager
                            // overload serves the id lookup here as well as the code lookups
                            // above.
                            result = manager.GetProperty(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Extends the id-based GetProperty to any single column/value condition, which is
            // passed straight to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null. It is converted with ToString for this log line
            // before any connection opens, so a null value ends the call here with a
            // NullReferenceException.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // However many rows the condition matches, a single string comes back;
                            // which row supplies it is left to the manager.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="parameters">parameters</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Same as the single-pair GetProperty but with a list of conditions. The list goes to
            // the manager as is and is rendered to text only for the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read under its own label, so the three GetProperty
                    // variants show up separately in the audit log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters on the row with the given id and returns
            // the manager's affected-row count. Unlike the readers, the audit entry is written
            // after the update and carries the change text, so a failed update leaves an exception
            // log entry but no audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    // Opened before any business work even though the audit write comes last,
                    // because the exception logging in both catch blocks goes through this helper.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The change text is built before SetProperty runs, so whatever it
                            // reads from the row reflects the values from before this update.
                            string logText = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened here. The update is a single manager call,
                            // and its affected-row count becomes the return value.
                            result = manager.SetProperty(id, parameters);
                            // Written only after the update succeeded, with the id and the
                            // prepared change text added to the audit entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据次级条件设置个性的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">whereParameter</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves whereParameter to one Id with GetProperty, then updates that row by Id.
            // Because only one Id is fetched, a single row is changed even when the condition
            // matches several.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition and the updates are both rendered to text for the log before any
            // database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // Turning the condition into an Id first lets the change text and the
                            // audit entry be keyed by Id, the same way as in the id-based
                            // overload.
                            string id = manager.GetProperty(whereParameter, GuiGeGroupEntity.FieldId);
                            string logText = manager.GetUpdateLog(id, parameters);
                            // No transaction wraps the lookup and the update; they run as separate
                            // calls on the same open business connection.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户有效标识</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching whereParameters. All matching Ids are fetched first, then
            // each row is updated and audited in turn, and the per-row counts are added up.
            // Example: three matching Ids that each update one row return 3; if GetProperties
            // returns an empty array, the loop doesn't run and 0 is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // Ids are collected before any update, so an update that changes a
                            // condition column doesn't change which rows this call visits.
                            string[] ids = manager.GetProperties(whereParameters, GuiGeGroupEntity.FieldId);
                            // No transaction wraps this loop. If the update for one id throws,
                            // rows updated earlier in the loop keep their new values and their
                            // audit entries remain.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                // Adds each per-id count to the running total that the method
                                // returns.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose name column holds one of values,
            // inside a business-database transaction. If an exception occurs anywhere in the loop,
            // the rollback undoes the updates already made on the business side.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join. The single update pair is rendered
            // separately for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and the
                            // updates that follow are issued on the same business helper while the
                            // transaction is open.
                            dbHelper.BeginTransaction();
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // Same collect-then-update pattern as the list-condition overload, but
                            // the condition is one column and a value array. For example, name
                            // "Code" with values {"A","B"} fetches the Ids of the rows whose code
                            // is A or B.
                            string[] ids = manager.GetProperties(name, values, GuiGeGroupEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go to the user-center database, outside the
                                // business transaction, so a later rollback leaves the entries
                                // already written for earlier rows in place.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Reached only after every id has been updated and audited; then the
                            // business changes are made permanent together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // The rollback comes before the logging, so the business changes are
                            // undone before the exception is recorded and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="name">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload but applies a list of column/value updates. When the
            // condition column is the Id itself, it skips the lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            string[] ids = null;
                            // ToLower makes the test case-insensitive, so name "ID" or "Id" takes
                            // the direct path and any other column name goes through
                            // GetProperties. name must be non-null: a null name throws here, after
                            // the transaction has begun, and the catch rolls back and rethrows.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, GuiGeGroupEntity.FieldId);
                            }
                            else
                            {
                                // When the condition is the Id column, values are used as Ids
                                // without any database lookup. Each value is converted with
                                // ToString and a null value stays null. Example: values {5, "7",
                                // null} become ids {"5", "7", null}.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id is updated and audited in turn, as in the previous overload,
                            // and the counts are added into the result.
                            foreach (string id in ids)
                            {
                                string logText = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Commits the updates of all ids at once; audit entries written in the
                            // loop were never part of this transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="ids">条件：ids in ()</param>
        /// <param name="updateField">对应更新（列</param>
        /// <param name="updateValues">的值R1，R2，R3 R3）</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets updateField on each row to its own
            // value, all in one business transaction. Example: ids {"a","b"} with updateValues
            // {"1","2"} sets updateField to 1 on row a and to 2 on row b, and returns the sum of
            // the two counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays must be non-null, since string.Join runs on them before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start-of-batch audit entry is written before any update; the per-row
                    // entries follow inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The lengths must match exactly. A mismatch is raised before the
                            // transaction begins, so no row is touched. The exception is logged
                            // here, then caught by the inner catch and by the outer catch, each of
                            // which logs it again before it reaches the caller.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction starts only after the arrays are known to pair up.
                            dbHelper.BeginTransaction();
                            // i moves through updateValues in step with the foreach over ids, so
                            // ids[k] always receives updateValues[k].
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change text for each row is built from a single
                                // (updateField, value) pair before that row is updated.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Per-row audit entries are written to the user-center database
                                // and are not undone if the business transaction rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                i++;
                            }
                            // Commits all paired updates at once; if any iteration threw, the
                            // catch below rolls them back instead.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception5)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception5);
                            throw exception5;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception6)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception6);
                    throw exception6;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="codes">条件codes</param>
        /// <param name="updateField">对应更新（列</param>
        /// <param name="updateValues">的值R1，R2，R3 R3）</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed version of SetBatchProperties: codes[k] selects rows and updateValues[k]
            // becomes the new value of updateField, all in one transaction. Rows are updated
            // through a code condition with no Id lookup and no change text; the audit entry
            // records the code, field and value instead.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues must be non-null, since both are joined for the log line
            // before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The array lengths are not compared here. If updateValues is shorter
                            // than codes, updateValues[i] throws IndexOutOfRangeException, which
                            // the catch rolls back and rethrows; extra trailing values are
                            // ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The manager's count for each code condition is added to the
                                // total, so the result counts rows rather than codes, and a code
                                // with no matching row adds 0.
                                result += manager.SetProperty(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Audited after each update, outside the business transaction,
                                // with the code and the value that was applied.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性列值
        /// </summary>
        /// <param name="userInfo">用户登录标识</param>
        /// <param name="fieldName">条件名</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of each row whose fieldName column holds one of
            // values, as a string array. result starts as null and is replaced by the manager's
            // array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join, which runs before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // This is the same manager call that SetProperty with a value array
                            // and BatchSetDeleteByCodes use to turn a condition into a list of
                            // Ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-condition version of GetProperties. It uses the same manager overload that the
            // list-condition SetProperty uses to resolve Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the read under a label distinct from the value-array
                    // overload.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, GuiGeGroupEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the Id produced by the manager's AddEntity, with
            // OKAdd and its message in the out parameters. No transaction is opened; the insert is
            // a single manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is given a value up front, but statusMessage is assigned only after a
            // successful insert. Every failure leaves by throwing, so both out parameters have
            // values whenever the method returns.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            result = manager.AddEntity(entity);
                            // Set to OKAdd as soon as AddEntity returns without throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text comes from the manager, looked up by the status
                            // code string just set.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Audited after the insert, so the new Id can be part of the entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        ///  更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, GuiGeGroupEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates a whole entity by its Id and returns the affected-row count, with OKUpdate
            // and its message in the out parameters. There is no transaction; the change text and
            // the update are two manager calls on the same connection.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string logText = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The change text is built before UpdateEntity, so it is taken from
                            // the row as stored before this update.
                            logText = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // The status becomes OKUpdate as soon as UpdateEntity returns without
                            // throwing, whatever count it returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is converted with ToString for the audit text, so the
                            // entity must carry a non-null Id by this point.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Passes the id to the manager's SetDeleted and returns its affected-row count,
            // without a transaction for this single call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry, with the id, is written before the change runs, so it
                    // records the request even when the change then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null. It is converted with ToString both here and in the
            // audit text, before any business work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the change with the same condition text as the log line.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so it reaches the
                            // manager's condition-array SetDeleted, the same call SetDeletedByCode
                            // uses.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Applies the deleted state to rows matching a list of conditions. The list is audited
            // as rendered text before the change and then passed to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the business connection opens, so the request is audited even
                    // if opening that connection fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Applies the deleted state to rows whose code equals code. Unlike the other
            // SetDeleted methods, the audit entry is written after the change, so it appears only
            // when the change succeeded.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // Builds the same one-element condition array as the single-pair
                            // SetDeleted, with FieldCode as the column.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(GuiGeGroupEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, GuiGeGroupEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one business transaction, so an exception from any insert
            // rolls back the earlier ones. result is overwritten on each pass, so only the last
            // inserted Id is returned. For example, three entities return the third one's Id, and
            // an empty array returns string.Empty while still reporting OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            // As in Add, statusMessage is assigned only on the success path, and every failure
            // leaves by throwing.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // entities must be non-null. A foreach over a null array throws after
                            // BeginTransaction, so the catch rolls back and rethrows.
                            foreach (GuiGeGroupEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each Id is audited as soon as it is inserted, outside the
                                // business transaction, so a later rollback leaves these audit
                                // entries in place.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set only after every entity was inserted, just before
                            // the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        ///  批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">StatusCode</param>
        /// <param name="statusMessage">StatusMessage</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, GuiGeGroupEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in one transaction and returns the sum of the affected-row
            // counts. For example, two entities that each update one row return 2. An empty array
            // commits an empty transaction and returns 0 with OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            foreach (GuiGeGroupEntity entity in entities)
                            {
                                // The change text for each entity is built before its own update,
                                // from the row as stored at that moment.
                                string logText = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                // entity.Id is concatenated directly rather than through ToString,
                                // so a null Id shows as empty text in the audit entry instead of
                                // throwing.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">批量Id数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Applies the deleted state to all rows in ids through one manager call inside a
            // transaction and returns its count. The ids are audited as a single comma-joined
            // entry before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must be non-null, since string.Join runs on it for this log line and again for
            // the audit text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The transaction begins just before the only business write, so the
                            // whole array is committed or rolled back as one.
                            dbHelper.BeginTransaction();
                            // The manager receives the plain id array here, unlike the
                            // condition-array SetDeleted calls in the single-row methods.
                            result = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">批量Code数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids through GetProperties on FieldCode, then applies the deleted
            // state to those Ids in a transaction. The returned count comes from the manager and
            // reflects the resolved Ids rather than the number of codes, and a code with no
            // matching row contributes no Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared before the using blocks but assigned only inside them, after the business
            // connection opens.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            GuiGeGroupManager manager = new GuiGeGroupManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction used for the change.
                            ids = manager.GetProperties(GuiGeGroupEntity.FieldCode, codes, GuiGeGroupEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Only the resolved Ids are passed on; the codes themselves are not
                            // used again.
                            result = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Audited after the commit with the resolved Ids, not with the codes
                            // given; the codes appear only in the text log line.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception2)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception2);
                    throw exception2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
