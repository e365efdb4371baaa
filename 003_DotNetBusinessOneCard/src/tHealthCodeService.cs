/*
 * Exposes the tHealthCode table as a WCF service: every public method takes the caller's
 * BaseUserInfo, opens a user-center connection for audit and exception records, and opens a
 * separate business-database connection for the real read or write. The data work goes to a
 * tHealthCodeManager bound to that business connection, except paging, which goes to DbLogic. Each
 * method has the same shape: StartDebug, a LogUtil text line, open both helpers, do the work,
 * close both in finally blocks, then EndDebug and return. Exceptions are logged through
 * BaseExceptionManager on the user-center helper and rethrown, so EndDebug runs only on success.
 * The batch methods and the name/values SetProperty overloads run their business work inside a
 * transaction that an exception rolls back. Audit entries go through the other connection, so they
 * fall outside that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tHealthCode
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tHealthCodeService : MarshalByRefObject, ItHealthCodeService, ItHealthCodeServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager audit entry, and also concatenated into
        /// most of the LogUtil text lines, so it names this service in both logs.
        /// </summary>
        private string serviceName = "tHealthCode";
        /// <summary>
        /// Read from BaseSystemInfo when the instance is constructed. A later change to the global
        /// setting does not reach an instance that already exists. This connection carries only
        /// audit entries and exception records, never tHealthCode data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Also captured at construction. Every data read and write in this class opens a second
        /// helper against this string, and all business transactions run on that helper.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">键值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName equals any entry of values. The sort is fixed to
            // FieldSortCode because this overload takes no sort argument. The debug timer started
            // here is closed only when the method returns normally; any exception leaves before
            // EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null userInfo throws NullReferenceException at RealName, and a null values array
            // throws ArgumentNullException in string.Join. Both happen before either database
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dataTable = new DataTable(tHealthCodeEntity.TableName);
            // This helper serves only the audit entry and exception records. The rows themselves
            // come from the business connection opened inside it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The audit entry above is written before the business query runs, so a read
                    // is recorded even when the query then fails.
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The manager is bound to businessDb and to the caller's userInfo, and
                            // lives only for this call. Nothing is cached between requests.
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // Example: fieldName FieldCode with values {"A","B"} asks the manager
                            // for rows whose code is A or B, ordered by FieldSortCode.
                            dataTable = tHealthCodeManager.GetDataTable(fieldName, values, tHealthCodeEntity.FieldSortCode);
                            // Overwrites the name of whatever table the manager returned, so every
                            // GetDataTable overload hands callers a table named after the entity.
                            dataTable.TableName = tHealthCodeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Recorded on the user-center helper rather than businessDb, so the
                            // record can still be written when the business connection itself is
                            // what failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed explicitly in finally so the connection is released on both
                            // paths; the enclosing using then disposes the helper.
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business block has finished, because audit and
                    // exception records need this connection until then.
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
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="selectField">返回字段列表，null或""表示为返回全部列</param>
        /// <param name="whereSql">条件语句，不包含where，null或""返回全部。</param>
        /// <param name="sort">排序字符串，不包含Order by, 允许为null。</param> 
        /// <returns>符合条件的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Takes raw SQL fragments: selectField, whereSql (without WHERE) and sort (without
            // ORDER BY) go to the manager unchanged. Null or empty selectField or whereSql mean
            // all columns and all rows, per the contract above.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Defaulting happens before logging to the database but after the text log. The text
            // line therefore shows the caller's original sort, possibly empty, not FieldSortCode.
            if (String.IsNullOrEmpty(sort))
            {
                // Example: sort null or "" becomes FieldSortCode; sort "Name DESC" is kept exactly
                // as given.
                sort = tHealthCodeEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tHealthCodeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The manager's argument order matches this method's own order:
                            // columns, then condition text, then sort.
                            dataTable = tHealthCodeManager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as the other overloads, so callers can rely on the
                            // table name whichever query form they use.
                            dataTable.TableName = tHealthCodeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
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
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">参数：字段、键值匹配</param>
        /// <param name="selectField">返回字段列表，null或""表示为返回全部列</param>
        /// <param name="sort">排序字符串，不包含Order by, 允许为null。</param> 
        /// <returns>符合条件的数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the SQL-text overload, but the filter is a list of field/value pairs.
            // ConvertUtil.ParametersToString renders them only for the text log; the list itself
            // goes to the manager unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the previous overload: a null or empty sort becomes FieldSortCode
            // before the query.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tHealthCodeEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tHealthCodeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The manager receives selectField first and parameters second, which
                            // differs from this method's own parameter order. Keep this in mind
                            // when changing either signature.
                            dataTable = tHealthCodeManager.GetDataTable(selectField, parameters, sort);
                            // Renamed to the entity's table name like the other GetDataTable
                            // results.
                            dataTable.TableName = tHealthCodeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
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
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="selectField">返回字段列表，null或空返回全部列</param>
        /// <param name="whereSql">条件语句，不包含where，null或""返回全部。</param>
        /// <param name="sort">排序字符串，不包含Order by, 允许为null。</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="group">分组字符串，group by 指定列标题。例如，“列标题1，列标题2”。</param>
        /// <returns>符合条件的数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging bypasses the manager and calls DbLogic.GetDataTableByPage with the entity's
            // table name and FieldId. No default sort is applied here, unlike GetDataTable02/03,
            // so a null sort reaches DbLogic unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The text log records selectField, whereSql, sort and pageIndex. pageSize and group
            // are not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tHealthCodeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // recordCount is an out parameter assigned only by this call. If the
                            // call throws, the method exits by exception, which satisfies definite
                            // assignment. group is passed through as the GROUP BY column list.
                            dataTable = DbLogic.GetDataTableByPage(businessDb, out recordCount, tHealthCodeEntity.TableName, tHealthCodeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's table is renamed to the entity table name for the same
                            // consistency as the unpaged reads.
                            dataTable.TableName = tHealthCodeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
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

        #region public tHealthCodeEntity GetEntity(BaseUserInfo userInfo, string id)

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public tHealthCodeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager. The result is returned as it
            // comes back, so whatever the manager yields for an unknown id reaches the caller
            // unchanged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The local reuses the type's name. From here on, tHealthCodeEntity as a bare
            // identifier means this variable; the method does not touch the static field names
            // after this point.
            tHealthCodeEntity tHealthCodeEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first so the audit entry can be written
                    // before the lookup.
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // No null check or mapping follows. The caller decides how to treat a
                            // missing row.
                            tHealthCodeEntity = tHealthCodeManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tHealthCodeEntity;
        }
        #endregion

        #region public tHealthCodeEntity GetEntityByCode(BaseUserInfo userInfo, string code)

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">主键</param>
        /// <returns>实体</returns>
        public tHealthCodeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is located by its Code value through the
            // manager's GetEntityByCode rather than by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tHealthCodeEntity tHealthCodeEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The returned entity, or whatever the manager returns when no code
                            // matches, is passed back without checks.
                            tHealthCodeEntity = tHealthCodeManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tHealthCodeEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">卡代码</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Single-column lookup that filters on FieldCode = code and returns that row's FieldId
            // as a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without an initializer. Every path that reaches the return statement
            // assigns it, because any failure leaves by exception.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // Example: code "A01" becomes the condition (FieldCode, "A01") with
                            // target FieldId. If several rows share that code, the manager's
                            // GetProperty decides which Id comes back.
                            id = tHealthCodeManager.GetProperty(new KeyValuePair<string, object>(tHealthCodeEntity.FieldCode, code), tHealthCodeEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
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
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same single-value lookup as GetIdByCode, but the target column is FieldName, so the
            // caller gets the display name stored for that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Assigned only by the manager call, which the compiler accepts because the failure
            // paths all throw.
            string tHealthCodeEntityName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The condition pairs FieldCode with code as an object value; the
                            // result is one FieldName string as the manager's GetProperty returns
                            // it.
                            tHealthCodeEntityName = tHealthCodeManager.GetProperty(new KeyValuePair<string, object>(tHealthCodeEntity.FieldCode, code), tHealthCodeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tHealthCodeEntityName;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="Id">编号</param>
        /// <returns>实体名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reverse of GetNameByCode: the condition is FieldId = Id and the target is FieldName.
            // The Id parameter is compared as given, without conversion.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string tHealthCodeEntityName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // Example: Id "42" becomes the condition (FieldId, "42"), and that
                            // row's FieldName value is returned.
                            tHealthCodeEntityName = tHealthCodeManager.GetProperty(new KeyValuePair<string, object>(tHealthCodeEntity.FieldId, Id), tHealthCodeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tHealthCodeEntityName;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据条件取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">ID</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回单个数据</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the Id-keyed lookups: filters FieldId = id and returns the column
            // named by targetField. targetField is passed through as a column name without being
            // checked here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The one-element condition is built here so callers only supply the
                            // id string, not a KeyValuePair.
                            result = tHealthCodeManager.GetProperty(new KeyValuePair<string, object>(tHealthCodeEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">条件键</param>
        /// <param name="targetField">目标字段</param> 
        /// <returns>返回单个数据</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Takes any single condition and returns one targetField value.
            // parameter.Value.ToString() in the text log throws NullReferenceException when Value
            // is null, before any connection is opened, so null-valued conditions fail through
            // this overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The condition goes to the manager unchanged; the column name in
                            // parameter.Key is not validated here.
                            result = tHealthCodeManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">查询参数，字段、键值匹配</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回单个数据</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes several field/value conditions and returns one targetField value. How the
            // pairs combine is decided by the manager; ConvertUtil only formats them for the text
            // log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The list is passed by reference to the manager as received.
                            result = tHealthCodeManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置列值：根据ID
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters for one id and returns the manager's
            // affected-row count. Unlike the reads, the audit entry is written only after the
            // update succeeds and carries a description of the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Starts at 0 and is replaced only when SetProperty returns, so a normal return always
            // carries the manager's count.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written at this point. Recording is deferred until the
                    // update has run so that only completed updates are logged.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // Runs before SetProperty, so anything it reads from the stored row
                            // reflects the values as they were before this change.
                            string logText = tHealthCodeManager.GetUpdateLog(id, parameters);
                            // Example: parameters {(FieldName, "x")} for id "7" updates that row's
                            // name and returns the count the manager reports, typically 1 for an
                            // existing id.
                            result = tHealthCodeManager.SetProperty(id, parameters);
                            // The audit text combines the id with the change description captured
                            // above. It goes to the user-center database, not the business one.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 设置属性列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves the single condition to one Id first, then updates by that Id. Even if the
            // condition matches several rows, only the Id that GetProperty returns is changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Holds the manager's count for the resolved Id; it stays 0 only if that call reports
            // no rows.
            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // Example: whereParameter (FieldCode, "A01") yields one matching row's
                            // Id. The update below is keyed by that Id, not by the code.
                            string id = tHealthCodeManager.GetProperty(whereParameter, tHealthCodeEntity.FieldId);
                            // Change description built from the resolved Id before the update, for
                            // the same ordering reason as SetProperty01.
                            string logText = tHealthCodeManager.GetUpdateLog(id, parameters);
                            result = tHealthCodeManager.SetProperty(id, parameters);
                            // The audit entry names the resolved Id, so the record shows which row
                            // was actually changed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 设置属性列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves every matching Id with GetProperties and updates each one in turn, summing
            // the counts. Example: three matching Ids each updating one row return 3. No
            // transaction is opened here, unlike the name/values overloads below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates across the loop, so the return value is the total over all matched Ids.
            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // If no rows match and an empty array comes back, the loop body never
                            // runs and 0 is returned.
                            string[] ids = tHealthCodeManager.GetProperties(whereParameters, tHealthCodeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Each Id gets its own change description, taken before that Id is
                                // updated.
                                string logText = tHealthCodeManager.GetUpdateLog(id, parameters);
                                result += tHealthCodeManager.SetProperty(id, parameters);
                                // One audit entry per Id, written right after that Id's update, so
                                // the entries follow the order of the Id array.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 设置属性列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列表值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Selects rows where name matches any of values, then writes one column/value pair to
            // each, inside a business transaction. Returns the summed counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over an object array renders null elements as empty text, but a null
            // array throws before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update run on the same transactional connection.
                            businessDb.BeginTransaction();
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The Ids of the rows to change are resolved once, up front. Rows that
                            // start matching during the loop are not picked up.
                            string[] ids = tHealthCodeManager.GetProperties(name, values, tHealthCodeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair GetUpdateLog overload, matching the single
                                // pair written next.
                                string logText = tHealthCodeManager.GetUpdateLog(id, parameter);
                                result += tHealthCodeManager.SetProperty(id, parameter);
                                // Audit entries go through dbHelper, outside the business
                                // transaction. Entries for Ids updated before a failure remain
                                // after the rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Reached only after every Id has been updated; an exception anywhere
                            // in the loop skips this and goes to the rollback instead.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every business update made in this call so far, then the
                            // error is logged and rethrown.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 设置属性列值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列表值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the single-pair version, but writes a list of column/value pairs to each
            // selected row. It also has a shortcut for when the condition column is the key
            // itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // Everything from here until the commit runs in one business
                            // transaction, including the Id lookup when it happens.
                            businessDb.BeginTransaction();
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            string[] ids = null;
                            // Case-insensitive test: "Id", "ID" and "id" skip the lookup and use
                            // values directly as Ids, while any other name resolves Ids through
                            // GetProperties. A null name throws here, inside the try, so the
                            // transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // Example: name FieldCode with values {"A","B"} returns the Ids of
                                // all rows whose code is A or B.
                                ids = tHealthCodeManager.GetProperties(name, values, tHealthCodeEntity.FieldId);
                            }
                            else
                            {
                                // Example: values {5, "x", null} become ids {"5", "x", null}.
                                // These Ids are not checked against the table, so an unknown Id
                                // simply adds whatever count SetProperty returns for it.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                // The change description is taken per Id before its update, using
                                // the list overload to match the list being written.
                                string logText = tHealthCodeManager.GetUpdateLog(id, parameters);
                                result += tHealthCodeManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Commits only after all Ids have been processed, so the caller sees
                            // either every update or none of them in the business data.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Reverts the business updates; audit entries already written for
                            // earlier Ids stay, since they went to the user-center connection.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">按列范围，对应数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">要更新的列值数组</param>
        /// <returns>影响记录数量</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids[i] with updateValues[i] and writes that value into updateField for that
            // id, all in one transaction, returning the summed counts. Example: ids {"1","2"} with
            // values {"a","b"} sets row 1's column to "a" and row 2's to "b".
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined only for logging; either one being null throws here before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start marker is audited before any work; each id then gets its own entry
                    // inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // Checked before the transaction begins. Example: 3 ids with 2 values
                            // throws at once, and nothing is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction covers only the loop; the length check above has
                            // already passed when it starts.
                            businessDb.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids. This
                            // keeps the pairing positional, so reordering either array changes
                            // which row gets which value.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The single pair (updateField, value) is described before the
                                // write, so the text reflects the row before it changes.
                                string logText = tHealthCodeManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The same pair object shape is rebuilt for the write; the counts
                                // from all ids are added into result.
                                result += tHealthCodeManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // One audit entry per id, written after that id's update and
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                index++;
                            }
                            // All paired writes become visible together; any exception before this
                            // point rolls them all back.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">按 “列” 名称取值，作为条件</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">要更新的列值数组</param>
        /// <returns>影响记录数量</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same positional pairing as SetBatchProperties, but each update is keyed by Code: the
            // condition (FieldCode, code) goes to the manager's condition-based SetProperty
            // instead of an Id. There is no length check. If updateValues is shorter than codes,
            // indexing throws IndexOutOfRangeException and the transaction is rolled back; extra
            // values are ignored.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Only exception records and the per-code audit entries use this connection;
                    // no start marker is written here.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened before the manager is created; the
                            // transaction starts just after.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // Tracks the position in updateValues that matches the current code.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Unlike the other batch methods, no GetUpdateLog call precedes
                                // the write. The audit text below is built only from the code, the
                                // field name and the new value.
                                result += tHealthCodeManager.SetProperty(new KeyValuePair<string, object>(tHealthCodeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                //增加日志
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Advanced after the audit entry, so the entry and the write both
                                // use the same value.
                                index++;
                            }
                            // Commits the whole batch at once; the audit entries were already
                            // written through the other connection.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            dbHelperBusiness.RollbackTransaction();
                            // Logged after the rollback, against the user-center helper.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 取多属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">满足条件的列值数组</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of every row whose fieldName is in values. The order
            // and any duplicates are whatever the manager returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log shows the condition as an IN list built from values; a null values
            // array throws here before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The arrays go to the manager unchanged; an empty values array is
                            // passed through as is.
                            result = tHealthCodeManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 取多属性值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件列名</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the previous overload, but the rows are selected by a list of field/value
            // conditions rather than one column and a value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The manager decides how the conditions combine; this layer only
                            // forwards them and returns its array.
                            result = tHealthCodeManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public string Add(BaseUserInfo userInfo, tHealthCodeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public string Add(BaseUserInfo userInfo, tHealthCodeEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the string AddEntity produces, which the audit entry
            // records as the new Id. statusCode is set to OKAdd and statusMessage comes from the
            // manager for that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Replaced by the manager's result on the success path; on failure the method throws,
            // so this starting value is never returned.
            string result = string.Empty;
            // Out parameters must be assigned before a normal return. statusCode is set early
            // here, and statusMessage is set only on the success path, which is the only path that
            // returns.
            statusCode = string.Empty;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The insert runs without a transaction in this overload, since only
                            // one row is written.
                            result = tHealthCodeManager.AddEntity(entity);
                            // The status code is taken from the enum name via ToString, so callers
                            // compare against that text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tHealthCodeManager.GetStateMessage(statusCode);
                            // Audited after the insert succeeds, with the returned Id, so failed
                            // inserts leave no "新增实体" entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public int Update(BaseUserInfo userInfo, tHealthCodeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tHealthCodeEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's row count. The change description is
            // captured before the write, and the audit entry is keyed by entity.Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            // Assigned early to satisfy the out-parameter rule; statusMessage is assigned only on
            // the success path, which is the only normal return.
            statusCode = string.Empty;
            // Kept outside the try so it exists for the whole method; it is filled just before the
            // update.
            string logText = string.Empty;
            // 创建用户中心数据访问层业务逻辑接口实例
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(dbHelperBusiness, userInfo);
                            // Must run before UpdateEntity so the stored row still holds its old
                            // values while the description is produced.
                            logText = tHealthCodeManager.GetUpdateLog(entity);
                            result = tHealthCodeManager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns, so a thrown update never
                            // reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tHealthCodeManager.GetStateMessage(statusCode);
                            // The audit entry is written to the user-center connection after the
                            // business update has completed.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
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
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row deleted by id through the manager and returns its count. The audit
            // entry is written before the call, so attempts that then fail are recorded too.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    // The business connection is opened only after the audit entry has been
                    // written above.
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The false argument is passed through as given; what it selects is
                            // defined by the manager's SetDeleted.
                            result = tHealthCodeManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">删除条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Wraps a single condition into a one-element array for the manager's array overload.
            // parameter.Value.ToString() here and in the audit text throws NullReferenceException
            // when Value is null, before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // This calls the array overload without the boolean argument that
                            // SetDeleted01 and SetDeleted03 pass.
                            result = tHealthCodeManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">删除条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks deleted the rows that match a list of conditions and returns the manager's
            // count. The audit text lists the conditions, written before the call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The list is passed with false, like the id-based overload, with no
                            // transaction around it.
                            result = tHealthCodeManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks deleted by code, using a one-element condition (FieldCode, code). Unlike
            // SetDeleted01–03, the audit entry is written only after the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            // The condition array is built inline so the caller passes only the
                            // code string.
                            result = tHealthCodeManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tHealthCodeEntity.FieldCode, code) });
                            //增加日志
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public string BatchAdd(BaseUserInfo userInfo, tHealthCodeEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public string BatchAdd(BaseUserInfo userInfo, tHealthCodeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity inside one transaction. result is overwritten on each pass, so
            // the returned string is the last insert's result, or string.Empty for an empty array.
            // Example: three inserts returning "a", "b", "c" make the method return "c", with one
            // audit entry for each.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            statusCode = string.Empty;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction starts before the loop, so all inserts commit or
                            // roll back together.
                            businessDb.BeginTransaction();
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            foreach (tHealthCodeEntity entity in entities)
                            {
                                result = tHealthCodeManager.AddEntity(entity);
                                // Each insert's result is audited right away through the
                                // user-center connection; these entries are not undone by a later
                                // rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop, so an empty entities array still reports OKAdd
                            // with no rows inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tHealthCodeManager.GetStateMessage(statusCode);
                            // Committed after the status fields are filled; if the commit throws,
                            // the catch rolls back and rethrows, and the status values are not
                            // returned.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            businessDb.RollbackTransaction();
                            // The rollback just above has already reverted every insert from this
                            // batch before the exception is recorded.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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

        #region public int BatchUpdate(BaseUserInfo userInfo, tHealthCodeEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tHealthCodeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one transaction and sums the counts. Example: two
            // entities each updating one row return 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // Everything in the loop shares this transaction, so a failure on any
                            // entity reverts the earlier updates as well.
                            businessDb.BeginTransaction();
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            foreach (tHealthCodeEntity entity in entities)
                            {
                                // Taken per entity before its update, so each description reflects
                                // that row's values before the change.
                                string logText = tHealthCodeManager.GetUpdateLog(entity);
                                result += tHealthCodeManager.UpdateEntity(entity);
                                // One audit entry per entity with its Id, written outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            // Set after the loop; an empty array yields 0 with OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tHealthCodeManager.GetStateMessage(statusCode);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 回滚事务
                            businessDb.RollbackTransaction();
                            // Recorded after the rollback has reverted every update from this
                            // call.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">ID数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes the whole ids array to a single manager call inside a transaction, with false
            // as the second argument, and returns its count. The audit entry listing the ids is
            // written before any business work.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws in string.Join here, before any connection or transaction
            // exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    //增加日志
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(businessDb, userInfo);
                            businessDb.BeginTransaction();
                            // One call for all ids, so the count is whatever the manager reports
                            // for the set as a whole.
                            result = tHealthCodeManager.SetDeleted(ids, false);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Reverts the delete marking if the manager call or the commit throws.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //抛出异常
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
        ///  批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids first, then marks those Ids deleted in one call inside a
            // transaction. Unlike BatchSetDelete, the audit entry comes after the commit and lists
            // the resolved Ids rather than the codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the try so the Ids resolved by the lookup can also feed the audit
            // text after the commit.
            string[] ids = null;
            // 创建数据访问层业务逻辑接口实例
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            tHealthCodeManager tHealthCodeManager = new tHealthCodeManager(dbHelperBusiness, userInfo);
                            // The lookup runs before BeginTransaction, so it reads the rows
                            // outside the transaction that the delete then uses.
                            ids = tHealthCodeManager.GetProperties(tHealthCodeEntity.FieldCode, codes, tHealthCodeEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // Uses the same Id-array call as BatchSetDelete, with false passed
                            // through.
                            result = tHealthCodeManager.SetDeleted(ids, false);
                            // Committed before the audit entry is written, so a successful entry
                            // always follows a committed delete.
                            dbHelperBusiness.CommitTransaction();
                            //增加日志
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 写入日志
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    //抛出异常
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
