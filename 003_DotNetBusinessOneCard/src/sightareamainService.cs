using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 门区分类/分隔区
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class sightareamainService : MarshalByRefObject, IsightareamainService, IsightareamainServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry and embedded in most text
        /// log lines, so log rows from this class can be told apart from other services writing to
        /// the same log.
        /// </summary>
        string serviceName = "sightareamain";
        /// <summary>
        /// Read once from BaseSystemInfo when the instance is constructed; each method opens its
        /// own connection with it, and the user-center database holds only the operation and
        /// exception logs, never the records this service manages.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that actually holds the records; every manager built
        /// in this class works over a helper opened with it, so a change to BaseSystemInfo after
        /// construction is not seen by an existing instance.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 公共方法

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, ordered by the
        /// sort-code column; unlike the other GetDataTable overloads it offers no column or sort
        /// choice.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Starts a debug timing for this method; the matching EndDebug near the end is reached
            // only when no exception escapes, so a failed call leaves no end timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Evaluated before any connection opens, so a null userInfo or a null values array
            // fails here; an empty values array logs as "in ()" and is still passed on to the
            // manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dt = new DataTable(sightareamainEntity.TableName);
            // Helper for the user-center database, used only for the operation log and exception
            // logging; the database type and connection string come from BaseSystemInfo, so the
            // concrete helper is chosen by the factory at runtime.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be opened before BaseLogManager and BaseExceptionManager use this
                    // helper; if the open itself fails, the outer catch still passes this unopened
                    // helper to LogException.
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads the operation-log entry is written before the business query runs,
                    // so an entry exists even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center scope so that its
                    // failures can still be logged through the already-open user-center helper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // The manager is created per call over the open business helper; the
                            // sort argument is fixed to the sort-code column, so callers cannot
                            // change the ordering through this overload.
                            dt = sightareamainManager.GetDataTable(fieldName, values, sightareamainEntity.FieldSortCode);
                            // The table name is reset after the manager returns so clients see the
                            // same name regardless of how the manager named its result.
                            dt.TableName = sightareamainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded against the user-center helper and
                            // rethrown; the outer catch then receives it and calls LogException a
                            // second time with the same helper.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally frees the business connection on both success and
                            // failure, before the outer scope closes the user-center connection.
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
                    // Runs after the inner using has already closed and disposed the business
                    // helper, so the connections close in reverse order of opening.
                    dbHelper.Close();
                }
            }
            // Only reached on the success path, pairing with the StartDebug value captured at the
            // top.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">返回的Datatable中要包含的列（如果为空，则返回所有列，为提高速度应明确列出需要的列）</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing pattern as the other methods: the integer returned here is handed back
            // to EndDebug once the work completes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log text concatenates selectField, whereSql and sort as given; null values are
            // joined as empty text, so this line never fails on them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：获取数据表02，返回DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column before anything is
            // queried, e.g. sort "" becomes sightareamainEntity.FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = sightareamainEntity.FieldSortCode;
            }
            // Placeholder table; it is replaced by the manager's result on success, and on failure
            // the method throws, so this instance is never returned as is.
            DataTable dt = new DataTable(sightareamainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The label "获取数据表02" distinguishes this overload's log entries from the other
                    // GetDataTable overloads, which use 01 and 03.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // The manager takes the arguments as selectField, whereSql, sort;
                            // whereSql is passed through as text, and an empty selectField is
                            // documented as returning all columns.
                            dt = sightareamainManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload, keeping the
                            // result name stable for callers.
                            dt.TableName = sightareamainEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrowing from here sends the exception into the outer catch, which
                            // records it again before it reaches the caller.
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
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">返回的Datatable中包含的列（如果为空，则返回所有列，为提高速度应明确列出需要的列）</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timing starts before argument formatting, so the time spent building the log text is
            // counted too.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the text log only; the
            // list itself is passed unchanged to the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：获取数据表03，返回DT：" + selectField
                + "，条件：" + ConvertUtil.ParametersToString(parameters)
                + "，排序：" + sort);
            // Same fallback as the whereSql overload: with no sort given, rows come back in
            // sort-code order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = sightareamainEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(sightareamainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the business database is touched, so the entry is written even
                    // if the business connection cannot be opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Note the argument order the manager expects here: selectField first,
                            // then the parameter list, then sort.
                            dt = sightareamainManager.GetDataTable(selectField, parameters, sort);
                            // Keeps the returned table's name aligned with the entity table name,
                            // as the other overloads do.
                            dt.TableName = sightareamainEntity.TableName;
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
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数据的大小</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging call; unlike GetDataTable, nothing here substitutes a default when sort is
            // empty, so the caller's sort goes straight to DbLogic.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The page index is logged but the page size is not, so two calls differing only in
            // pageSize produce identical log lines.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：取分页数据表01，分页取DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort +
                "，页：" + pageIndex);
            // The out parameter recordCount has no assignment before the try; it is set only by
            // DbLogic, and every path that skips that call ends in a throw.
            DataTable dt = new DataTable(sightareamainEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Entry labelled "取分页数据表01" is written before paging begins.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // entity's table name and its id column as the key field; DbLogic
                            // fills recordCount with the total match count, and selectField,
                            // whereSql and group are forwarded untouched.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, sightareamainEntity.TableName, sightareamainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's result is renamed to the entity table name, matching the
                            // tables returned by the GetDataTable overloads.
                            dt.TableName = sightareamainEntity.TableName;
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
            return dt;
        }
        #endregion

        #region public sightareamainEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public sightareamainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is returned as whatever the manager gives back; this method adds
            // no check for a missing id.
            sightareamainEntity sightareamainEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, so a request for a nonexistent id still leaves an
                    // operation-log entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // The lookup runs through a manager bound to this call's business
                            // connection; the id string is passed unchanged.
                            sightareamainEntity = sightareamainManager.GetEntity(id);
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
            // Returned after both connections are closed, so the entity is the only thing that
            // survives the call.
            return sightareamainEntity;
        }
        #endregion

        #region public sightareamainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public sightareamainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager answers; a code that matches nothing yields whatever the
            // manager returns for no match.
            sightareamainEntity sightareamainEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike GetEntity, the log label is a descriptive phrase rather than a
                    // numbered one.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Lookup by the code column rather than the primary key; the code
                            // string goes to the manager unchanged.
                            sightareamainEntity = sightareamainManager.GetEntityByCode(code);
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
            return sightareamainEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; it is assigned only inside the inner try, and every other
            // path ends in a throw, which is why the compiler accepts returning it.
            string sightareamainId;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The log label stored here is the literal text shown; it is written before
                    // the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Reads one column by condition: where Code equals the given code,
                            // return the Id column, e.g. code "A01" asks for the Id of the row
                            // whose Code is "A01". If several rows share the code, which one
                            // GetProperty picks is decided by the manager.
                            sightareamainId = sightareamainManager.GetProperty(new KeyValuePair<string, object>(sightareamainEntity.FieldCode, code), sightareamainEntity.FieldId);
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
            return sightareamainId;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">Code</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only in the inner try, like the id in GetIdByCode.
            string sightareamainName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Same single-column lookup as GetIdByCode but targeting the Name
                            // column, so a code matching no row yields whatever GetProperty
                            // returns for no row.
                            sightareamainName = sightareamainManager.GetProperty(new KeyValuePair<string, object>(sightareamainEntity.FieldCode, code), sightareamainEntity.FieldName);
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
            return sightareamainName;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Holds the name read by id; unassigned on every path that throws.
            string sightareamainName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Shares its log label with GetNameByCode, so the two are distinguished in the
                    // operation log only by the method recorded alongside.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Condition is on the Id column with the raw Id string; the target is
                            // the Name column.
                            sightareamainName = sightareamainManager.GetProperty(new KeyValuePair<string, object>(sightareamainEntity.FieldId, Id), sightareamainEntity.FieldName);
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
            return sightareamainName;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">键值字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperty01，根据 Id ："
                + id + " ，获取数据列：" + targetField);
            // Holds the single column value read for the given id.
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Wraps the id into an Id-column condition and reads targetField;
                            // targetField is forwarded as given, so its validity is left to the
                            // manager.
                            value = sightareamainManager.GetProperty(new KeyValuePair<string, object>(sightareamainEntity.FieldId, id), targetField);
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
            // Returned as a string whatever the column's database type, since the manager's
            // GetProperty returns string.
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">键值字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while building the log text, so a null Value
            // throws a NullReferenceException here, before any connection is opened or logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：GetProperty02，根据条件："
                + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, with the "02" label distinguishing it from the
                    // id-based overload.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // The caller's key/value pair is passed straight through as the
                            // condition.
                            value = sightareamainManager.GetProperty(parameter, targetField);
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
            return value;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">键值字段</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the whole condition list for the text log; the list is
            // not otherwise inspected here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters)
                + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // All pairs in the list are handed to the manager together as the
                            // lookup condition.
                            value = sightareamainManager.GetProperty(parameters, targetField);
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
            return value;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">用户id</param>
        /// <param name="parameters">参数键值对</param>
        /// <returns>返回</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timing starts before logging, so EndDebug's figure covers the whole update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:"
                + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 if the manager reports no affected rows.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For writes no log entry is written before the work; the entry below is added
                    // only after the update succeeds, so failed updates leave no operation-log
                    // entry, only the exception log.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Built before SetProperty and from the same connection, so anything
                            // it reads from the row reflects the values prior to this update;
                            // moving it after the write would describe the row as already changed.
                            string updateLog = sightareamainManager.GetUpdateLog(id, parameters);
                            // The manager applies every pair in parameters to the row with this id
                            // and its return value becomes the method result.
                            result = sightareamainManager.SetProperty(id, parameters);
                            // The log message combines the id and the update text captured before
                            // the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数键值对</param>
        /// <returns>返回</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
            // Remains 0 when the update touches nothing.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Resolves the condition to a single id first; the update below then
                            // targets that id only, so if several rows match, only the one
                            // returned by GetProperty is changed.
                            string id = sightareamainManager.GetProperty(whereParameter, sightareamainEntity.FieldId);
                            // Computed from the resolved id before the write, as in the id
                            // overload.
                            string updateLog = sightareamainManager.GetUpdateLog(id, parameters);
                            // Uses the resolved id, not the condition; if no row matched, the id
                            // passed on is whatever GetProperty returned for no match.
                            result = sightareamainManager.SetProperty(id, parameters);
                            // Entry names the resolved id rather than the original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数键值对</param>
        /// <returns>返回</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-row results from the loop; stays 0 when no row matches.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // All ids matching the condition list are read first, then each is
                            // updated in turn.
                            string[] ids = sightareamainManager.GetProperties(whereParameters, sightareamainEntity.FieldId);
                            // Each id is updated on its own with no transaction around the loop,
                            // so rows updated before an exception keep their changes; the loop
                            // aborts at the first failing row.
                            foreach (string theId in ids)
                            {
                                // Update text for one row, taken before that row is written.
                                string updateLog = sightareamainManager.GetUpdateLog(theId, parameters);
                                // Per-row results are summed, e.g. three matching ids each
                                // returning 1 give a result of 3.
                                result += sightareamainManager.SetProperty(theId, parameters);
                                // One log entry per updated row, written right after its update
                                // succeeds.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + theId + ")：" + updateLog);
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
            return result;
        }
        #endregion
        
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">设置键的名称</param>
        /// <param name="values">设置个键的值的数组</param>
        /// <param name="parameter">更新的键值对</param>
        /// <returns>返回</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Summed over all matched rows.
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
                            // The transaction is opened before the id lookup, so the lookup and
                            // all updates use the same transactional connection.
                            businessDbHelper.BeginTransaction();
                            // Constructed on the helper after BeginTransaction, so its operations
                            // run inside that transaction.
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Selects the ids of rows whose name column equals any entry of
                            // values; e.g. name "Code" with values {"A1","A2"} returns the ids of
                            // both rows.
                            string[] ids = sightareamainManager.GetProperties(name, values, sightareamainEntity.FieldId);
                            foreach (string theId in ids)
                            {
                                // Single-pair overload of GetUpdateLog, matching the single pair
                                // being written.
                                string updateLog = sightareamainManager.GetUpdateLog(theId, parameter);
                                // Applies the one pair to each matched row; the returned counts
                                // are added together.
                                result += sightareamainManager.SetProperty(theId, parameter);
                                // These entries go to the user-center database and are not covered
                                // by the business transaction, so a later rollback leaves them in
                                // place.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + theId + ")：" + updateLog);
                            }
                            // Commits only after every row has been updated, so all matched rows
                            // change together or none do.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in lookup, update or logging undoes the business changes
                            // made so far before the exception is recorded.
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">设置键的名称</param>
        /// <param name="values">设置个键的值的数组</param>
        /// <param name="parameters">对应所有名称的更新键值对数组</param>
        /// <returns>返回</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Total affected count across all target ids.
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
                            // Transaction starts before choosing the ids, as in SetProperty04.
                            businessDbHelper.BeginTransaction();
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // The comparison lowercases name, so "id", "Id" or "ID" all take the
                            // direct branch; any other name is resolved through a lookup. A null
                            // name throws here inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                                ids = sightareamainManager.GetProperties(name, values, sightareamainEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every id, whether looked up or taken directly, receives the full
                            // list of pairs.
                            foreach (string theId in ids)
                            {
                                // List overload of GetUpdateLog, matching the list written below.
                                string updateLog = sightareamainManager.GetUpdateLog(theId, parameters);
                                result += sightareamainManager.SetProperty(theId, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + theId + ")：" + updateLog);
                            }
                            // Reached only after every id has been updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call on the first failure.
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
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值的数组</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids "
                + " in (" + string.Join(",", ids)
                + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of per-row results.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other writers, this method records a "start" entry before any
                    // update, so an attempt is logged even if it later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // The two arrays are paired by position, so their lengths must match;
                            // e.g. 3 ids with 2 values throws before any update or transaction
                            // begins.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message text says the source and update arrays differ in
                                // count.
                                Exception error = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, error);
                                throw error;
                            }
                            else
                            {
                                // The transaction is begun only after the length check passes.
                                businessDbHelper.BeginTransaction();
                                // Position shared between ids and updateValues; incremented at the
                                // end of each pass.
                                int i = 0;
                                foreach (string itemId in ids)
                                {
                                    // Pairs ids[i] with updateValues[i] for the same column, e.g.
                                    // ids {"1","2"} and values {"a","b"} set row 1 to "a" and row
                                    // 2 to "b".
                                    string updateLog = sightareamainManager.GetUpdateLog(itemId, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    // Each row receives its own value; the returned counts are
                                    // summed.
                                    result += sightareamainManager.SetProperty(itemId, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    // One entry per row, written after that row's update.
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + itemId + ")：" + updateLog);
                                    // Advanced last so the log and update above both use the
                                    // current position.
                                    ++i;
                                }
                                // Commits all per-row updates together once every id has been
                                // processed.
                                businessDbHelper.CommitTransaction();
                            }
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
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">主键数组</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值的数组</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code "
                + " in (" + string.Join(",", codes)
                + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of per-code results.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Transaction starts after the manager is created but before any
                            // update.
                            businessDbHelper.BeginTransaction();
                            // Position into updateValues; there is no length check, so
                            // updateValues must have at least as many entries as codes, otherwise
                            // the indexing throws and all earlier updates are rolled back.
                            int i = 0;
                            // The loop variable holds a code, not an id.
                            foreach (string itemId in codes)
                            {
                                // Updates by condition on the code column instead of resolving ids
                                // first; e.g. codes {"C1"} and values {"x"} set updateField to "x"
                                // on every row whose Code is "C1". No update text is captured
                                // beforehand.
                                result += sightareamainManager.SetProperty(new KeyValuePair<string, object>(sightareamainEntity.FieldCode, itemId), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The entry records the code, the field and the raw new value,
                                // since no before/after update text is built in this method.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + itemId + ")，字段（" + updateField + "）：" + updateValues[i]);
                                ++i;
                            }
                            // All code-based updates are committed together.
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
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件名称</param>
        /// <param name="values">条件名称对应的值的数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in ("
                + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Result array from the manager, returned as is.
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the read, labelled "01" for the field/values form.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Reads targetField from every row whose fieldName matches any entry
                            // of values.
                            value = sightareamainManager.GetProperties(fieldName, values, targetField);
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
            return value;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组："
                + targetField);
            // Result array from the manager.
            string[] value;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the read, labelled "02" for the condition-list form.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Reads targetField from every row matching the condition list.
                            value = sightareamainManager.GetProperties(whereParameters, targetField);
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
            return value;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回</returns>
        public string Add(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：Add");
            // Empty until AddEntity returns the new record's id.
            string result = string.Empty;
            // statusCode is set to empty up front; statusMessage is assigned only on success, and
            // every failing path throws, so out parameters are always set when the method returns
            // normally.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // No transaction is opened for a single insert; the returned id is
                            // what this method hands back to the caller.
                            result = sightareamainManager.AddEntity(entity);
                            // Status code is the text form of StatusCode.OKAdd, set only after the
                            // insert succeeds.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from the code by the manager, so client and
                            // log text stay consistent with the code.
                            statusMessage = sightareamainManager.GetStateMessage(statusCode);
                            // Written after the insert so the new id can be included in the entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：Update");
            // Holds the manager's UpdateEntity result.
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so it is in scope for the logging call; it is filled before
            // the update.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Captured from the entity before UpdateEntity runs, so anything it
                            // reads from the stored row reflects the state before this update.
                            updateLog = sightareamainManager.GetUpdateLog(entity);
                            // Single-entity update without a transaction; the manager's return
                            // value becomes the method result.
                            result = sightareamainManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = sightareamainManager.GetStateMessage(statusCode);
                            // entity.Id is converted with ToString for the log message, combined
                            // with the update text captured before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键值</param>
        /// <returns>返回</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Result of the manager's SetDeleted for this id.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For deletions the log entry is written before the change, so it is present
                    // even if setting the deletion state fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Marks the record deleted through the manager rather than removing
                            // the row here.
                            result = sightareamainManager.SetDeleted(id);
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>返回</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());
            // Result of the condition-based SetDeleted.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is rendered as Key=Value for the log; as in the text log line
                    // above, a null Value throws before anything is written.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Every row matching the single condition is handled by the manager in
                            // one call.
                            result = sightareamainManager.SetDeleted(parameter);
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>返回</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The full condition list is recorded in the log entry, rendered by
                    // ParametersToString.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Passes the condition list straight to the manager in one call,
                            // without a transaction.
                            result = sightareamainManager.SetDeleted(parameters);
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
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">Code</param>
        /// <returns>返回</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Result of the code-based SetDeleted.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Wraps the code into a code-column condition, reusing the condition
                            // overload of the manager's SetDeleted.
                            result = sightareamainManager.SetDeleted(new KeyValuePair<string, object>(sightareamainEntity.FieldCode, code));
                            // Unlike the other SetDeleted overloads, the entry is written only
                            // after the change succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, sightareamainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体，所有实体一起成立或一起失败
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回</returns>
        public string BatchAdd(BaseUserInfo userInfo, sightareamainEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchAdd");
            // After the loop this holds only the last added id; it stays empty when entities is
            // empty.
            string result = string.Empty;
            // Set empty first; becomes OKAdd after the loop, even if the array held no entities.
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
                            // Transaction begun before the first insert so the whole batch commits
                            // or rolls back as one unit.
                            businessDbHelper.BeginTransaction();
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            foreach (sightareamainEntity itemsightareamainEntity in entities)
                            {
                                // Each assignment replaces the previous one, so adding entities A,
                                // B, C returns only C's id; the earlier ids appear only in the log
                                // entries.
                                result = sightareamainManager.AddEntity(itemsightareamainEntity);
                                // One log entry per inserted entity, each carrying its new id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status is set only after every insert succeeded.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = sightareamainManager.GetStateMessage(statusCode);
                            // Committed after the status fields are set; an exception here still
                            // reaches the rollback in the catch.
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
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, sightareamainEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        ///  批量更新实体，所有实体一起成立或一起失败
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, sightareamainEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Running total of UpdateEntity results across the batch.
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
                            // All updates in the batch share this one transaction.
                            businessDbHelper.BeginTransaction();
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            foreach (sightareamainEntity itemsightareamainEntity in entities)
                            {
                                // Per-entity update text, built before that entity is written.
                                string updateLog = sightareamainManager.GetUpdateLog(itemsightareamainEntity);
                                // Counts are summed, e.g. three entities each returning 1 give 3;
                                // an empty array yields 0 with an OKUpdate status.
                                result += sightareamainManager.UpdateEntity(itemsightareamainEntity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + itemsightareamainEntity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = sightareamainManager.GetStateMessage(statusCode);
                            // Commits only after every entity has been updated and logged.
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
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">Id列表</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
                + string.Join(",", ids));
            // Result of the manager's array SetDeleted.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All ids are logged in one entry before the deletion runs; a null ids array
                    // already failed at the text log line above.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // The transaction wraps a single manager call, so the whole array is
                            // marked deleted or none of it is.
                            businessDbHelper.BeginTransaction();
                            // The whole id array goes to the manager in one call; the return value
                            // becomes the result.
                            result = sightareamainManager.SetDeleted(ids);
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
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">Code列表</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName
                + "，方法：BatchSetDeleteByCodes，Code："
                + string.Join(",", codes));
            // Result of SetDeleted over the resolved ids.
            int result = 0;
            // Declared outside the try, holds the ids resolved from the codes.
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
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Codes are resolved to ids before the transaction starts, so this
                            // lookup is not part of it.
                            ids = sightareamainManager.GetProperties(sightareamainEntity.FieldCode, codes, sightareamainEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Marks all resolved ids deleted under the transaction opened just
                            // above.
                            result = sightareamainManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit and lists the resolved ids rather than the
                            // codes; a failure here reaches the catch after the changes are
                            // already committed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            return result;
        }
        #endregion

        #region public string AddNew(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体(门区新增，在给实体赋code值)
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回</returns>
        public string AddNew(BaseUserInfo userInfo, sightareamainEntity entity, out string statusCode, out string statusMessage)
        {
            // Unlike most methods here, no debug timing and no text log line are written for this
            // call.
            string result = string.Empty;
            // statusMessage is left for the success path; failures throw.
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
                            // Begun before the code is computed so the code lookup and the insert
                            // share one transaction.
                            businessDbHelper.BeginTransaction();
                            // The manager is created on the transactional helper, so AddEntity
                            // runs inside the transaction.
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Overwrites any code the caller put on the entity with the value from
                            // Common.GetValidMaxCodeUnDel for table sightarea_main, column code,
                            // converted to a string; it runs on the transactional business helper.
                            entity.Code = Common.GetValidMaxCodeUnDel(businessDbHelper, "sightarea_main", "code").ToString();//获取新增的门区编码
                            // Inserts the entity carrying the newly assigned code and returns its
                            // id.
                            result = sightareamainManager.AddEntity(entity);
                            // Commit happens before the status and log are produced, so they
                            // reflect a saved record.
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = sightareamainManager.GetStateMessage(statusCode);
                            // Same log label as Add, so entries from the two methods share it and
                            // differ only by the method recorded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            return result;
        }
        #endregion

        #region public string Copy(BaseUserInfo userInfo, string id, out string statusCode, out string statusMessage)
        /// <summary>
        /// 分隔区复制
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键值</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回</returns>
        public string Copy(BaseUserInfo userInfo, string id, out string statusCode, out string statusMessage)
        {
            // Holds the id of the newly created copy.
            string result = string.Empty;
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
                            // The main record and all copied detail records are inserted under one
                            // transaction, so a failure part way through leaves no partial copy.
                            businessDbHelper.BeginTransaction();
                            sightareamainManager sightareamainManager = new sightareamainManager(businessDbHelper, userInfo);
                            // Loads the source record; if it is missing and the manager returns
                            // null, reading its ParentID below throws and the whole copy is rolled
                            // back.
                            sightareamainEntity SA_EN = sightareamainManager.GetEntity(id);
                            // The copy is built from scratch; only a few fields are taken from the
                            // source, and every other field keeps the new entity's default.
                            sightareamainEntity MODEL = new sightareamainEntity();
                            

                            // The new code comes from the same helper call AddNew uses, run on the
                            // transactional connection.
                            MODEL.Code = Common.GetValidMaxCodeUnDel(businessDbHelper, "sightarea_main", "code").ToString();//获取新增的分隔区编码
                            // The copy gets the fixed name "新增" instead of the source's name.
                            MODEL.Name = "新增";
                            // Kept from the source, so the copy sits under the same parent.
                            MODEL.ParentID = SA_EN.ParentID;
                            // The copy is created enabled.
                            MODEL.Enabled = 1;
                            // Code type is carried over from the source.
                            MODEL.CodeType = SA_EN.CodeType;
                            // Explicitly 0 so the copy is created in the not-deleted state.
                            MODEL.DeletionStateCode = 0;
                            
                            // The returned id is needed below as the parent of the copied detail
                            // rows.
                            result = sightareamainManager.AddEntity(MODEL);//添加分隔区并返回分隔区Id

                            // The source id as an integer, used to find the detail rows belonging
                            // to the source record.
                            int parentId = DotNet.Utilities.ConvertUtil.ToInt32(id);
                            // Runs the stored procedure List_Sightarea_detail with a filter string
                            // built from the integer, e.g. source id 12 produces "exec
                            // List_Sightarea_detail '  and a.ParentID=12'".
                            System.Data.DataTable DT = businessDbHelper.Fill("exec List_Sightarea_detail '  and a.ParentID=" + parentId + "'");
                            // A second manager for the detail records, on the same transactional
                            // helper, so detail inserts join the transaction.
                            sightareadetailManager sightareadetail_Manager = new sightareadetailManager(businessDbHelper, userInfo);
                            // One new detail record is created per row returned; zero rows leave
                            // the copy with no details.
                            foreach (System.Data.DataRow DR in DT.Rows)//遍历分隔区满足条件的所有数据
                            {
                                // The row only supplies the id column; the full detail entity is
                                // reloaded through the manager to read its field values.
                                sightareadetailEntity sightareadetailEntity = sightareadetail_Manager.GetEntity(DR["id"].ToString());//获取分隔区详细表实体

                                // A fresh detail entity receives the copied values, so the source
                                // entity itself is never changed.
                                sightareadetailEntity sightareadetailEntity_1 = new sightareadetailEntity();//分隔区详细表实体
                                // A new GUID string is used as the detail code, so copied details
                                // never reuse the source's codes.
                                sightareadetailEntity_1.Code = BaseClass.NewGuid().ToString();//分隔区详细代码
                                sightareadetailEntity_1.Name = sightareadetailEntity.Name;//分隔区详细表名称
                                // Points the copy at the new main record by converting the
                                // returned id string, e.g. result "57" becomes ParentID 57.
                                sightareadetailEntity_1.ParentID = DotNet.Utilities.ConvertUtil.ToInt32(result);//分隔区详细表父ID,为MODEL的ID
                                sightareadetailEntity_1.PosItem = sightareadetailEntity.PosItem;//分隔区详细表的位置值
                                sightareadetailEntity_1.Rebate = sightareadetailEntity.Rebate;//分隔区详细表折费比
                                sightareadetailEntity_1.Allowtimes = sightareadetailEntity.Allowtimes;//分隔区详细表允许刷卡次数
                                // The copied detail is enabled regardless of the source detail's
                                // setting.
                                sightareadetailEntity_1.Enabled = 1;//分隔区详细表是否启用
                                sightareadetailEntity_1.NInOne = sightareadetailEntity.NInOne;//分隔区详细表同行同向N进1出
                                sightareadetailEntity_1.CheckTicketType = sightareadetailEntity.CheckTicketType;//分隔区详细表验票类型
                                sightareadetailEntity_1.PassType = sightareadetailEntity.PassType;//分隔区详细表通行方式
                                // The copied detail starts in the not-deleted state.
                                sightareadetailEntity_1.DeletionStateCode = 0;//分隔区详细表删除状态
                                // Inserted through the detail manager's Add, inside the same
                                // transaction as the new main record.
                                sightareadetail_Manager.Add(sightareadetailEntity_1);
                            }
                            // Commits the new main record and all its copied details together.
                            businessDbHelper.CommitTransaction();
                            // Status and message are set only after the commit succeeds.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = sightareamainManager.GetStateMessage(statusCode);
                            // The entry records only the new main record's id; the copied detail
                            // records are not listed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            return result;
        }
        #endregion

        #endregion

    }
}
