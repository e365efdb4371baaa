/*
 * Serves card records (tAllcardEntity rows) as a WCF service: operations read tables and pages,
 * look up single rows or single column values, update columns, add and update whole entities, and
 * set delete flags, all on behalf of a BaseUserInfo caller. The operations share one shape. Each
 * starts a debug timer and writes a text log line, then opens a user-center connection that takes
 * audit and exception records. Inside that it opens a business connection and builds a
 * tAllcardManager on it to do the actual work. Errors are recorded through the user-center
 * connection and rethrown, both connections are closed in finally blocks, and only then is the
 * timer stopped. Several multi-row writes run their loop inside a business-database transaction,
 * so a failure rolls back the changes made earlier in that call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Data.SqlTypes;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tAllcardService : System.MarshalByRefObject, ItAllcardService, ItAllcardServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tAllcardService()
        {
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tAllcard";
        // 连接字符串
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when the instance is created and
        /// are readonly afterwards. UserCenterDbConnection feeds the outer helper, which only
        /// receives audit and exception entries. BusinessDbConnection feeds the inner helper, which
        /// reads and writes the card table. The database kinds come separately from
        /// UserCenterDbType and BusinessDbType, so each string is opened by the helper type
        /// DbHelperFactory creates for its own database.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 获取数据表

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">值</param>
        /// <returns>实体记录</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            #region 预处理
            // StartDebug returns a start marker that EndDebug needs at the end of the method.
            // EndDebug is reached only on a normal return: both catch blocks below rethrow, so a
            // failed call leaves the method before the timer is stopped.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log text is built before any connection opens, so a null userInfo or a null
            // values array throws here and touches neither database. string.Join flattens the
            // condition for the text, for example fieldName "Code" with values {"a","b"} is logged
            // as "Code in (a,b)".
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，方法：获取数据表01"
                + "， 返回数据：*"
                + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")"
                );
            // The result starts as an empty table carrying the entity's table name, and the
            // manager's result replaces it. Any failure is rethrown, so a caller never receives
            // this initial empty table.
            DataTable dataTable = new DataTable(tAllcardEntity.TableName);
            #endregion 预处理

            // The outer helper targets the user-center database and is opened first. Audit entries
            // and exception records for this call are written through it, including a failure that
            // happens while the business connection is being opened.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads, the audit entry is written before the query runs, so the call is
                    // recorded even when the query then fails. The label string tells apart which
                    // overload ran.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // The business helper is nested inside the outer try. A failure anywhere in it
                    // still passes through the outer finally, which closes the user-center
                    // connection.
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built for each call on the business helper that was
                            // just opened and on the calling user. It lives only for this call, so
                            // nothing held by it carries over between service calls.
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // The manager is given the same field-in-values condition that was
                            // written to the log, with tAllcardEntity.FieldSortCode as the order.
                            // This overload has no sort argument, so its row order is fixed to the
                            // sort-code column.
                            dataTable = tAllcardManager.GetDataTable(fieldName, values, tAllcardEntity.FieldSortCode);
                            // The returned table is renamed to tAllcardEntity.TableName. Callers
                            // then see one consistent table name, whatever name the manager's
                            // table carried.
                            dataTable.TableName = tAllcardEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business block is recorded here and rethrown.
                            // The outer catch then catches it and records it a second time through
                            // the same user-center helper before rethrowing again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on success and on failure alike. The enclosing using then
                            // disposes the helper as it leaves scope.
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
            // The elapsed time is reported against the same MethodBase that StartDebug received,
            // so the start and end entries pair up by method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字段</param>
        /// <returns>实体记录</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are written as given, so null values show as empty
            // text in the log line. The default sort applied just below does not appear here.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：获取数据表02"
                + "，返回DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort
                );
            // A null or empty sort falls back to FieldSortCode, so sort null and sort "" both
            // order by the sort-code column, while any other text is passed on unchanged.
            // selectField and whereSql get no default and reach the manager as given, including
            // null.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tAllcardEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tAllcardEntity.TableName);
            #endregion 预处理
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label differs from the other GetDataTable overloads, which lets
                    // the log tell the three read variants apart.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // The manager receives selectField, whereSql and the resolved sort in
                            // that order. whereSql is a condition string passed on without any
                            // change here, so the caller writes the condition text itself.
                            dataTable = tAllcardManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tAllcardEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">sql语句参数的集合</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>实体记录</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value list only for the log text. The
            // list object itself goes on to the manager unchanged.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：获取数据表03"
                + "，返回DT：" + selectField
                + "，条件：" + ConvertUtil.ParametersToString(parameters)
                + "，排序：" + sort
                );
            // Same default as the whereSql overload: a null or empty sort becomes FieldSortCode
            // before the query is built.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tAllcardEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tAllcardEntity.TableName);
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // Here the condition arrives as key/value pairs rather than as a
                            // condition string. The manager takes (selectField, parameters, sort),
                            // with the pairs in the middle position, which is not the order of
                            // this method's own parameters.
                            dataTable = tAllcardManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tAllcardEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 按页获取记录
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>实体记录</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This line logs the page index but not pageSize or group, so two calls that differ
            // only in page size look alike in the text log.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：取分页数据表01"
                + "，分页取DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort
                + "，页：" + pageIndex
                );
            // If DbLogic throws, the method rethrows and the out parameter never reaches the
            // caller. On a normal return, recordCount has been set by the DbLogic call below,
            // which is the only place it is assigned.
            DataTable dataTable = new DataTable(tAllcardEntity.TableName);
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // business helper, the table name and FieldId. recordCount is filled
                            // as an out value by that call. Unlike the non-paged overloads, sort
                            // is not defaulted here, so a null or empty sort reaches DbLogic as
                            // given.
                            dataTable = DbLogic.GetDataTableByPage(bussinessDbHelper, out recordCount, tAllcardEntity.TableName, tAllcardEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged table is renamed the same way as in the non-paged reads,
                            // so all read operations return tables under one name.
                            dataTable.TableName = tAllcardEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #endregion 获取数据表

        #region 取实体

        #region public tAllcardEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public tAllcardEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged as text before lookup; a null id is logged as empty and still
            // passed on to the manager.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：取实体01"
                + "，获取实体 Id：" + id
                );
            // The result is exactly what tAllcardManager.GetEntity returns for the id. This method
            // adds no check of its own for a missing row, so whatever the manager yields in that
            // case is handed back unchanged.
            tAllcardEntity entity = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Lookup by primary key. GetEntityByCode runs the same flow keyed on
                            // the code column instead.
                            entity = tAllcardManager.GetEntity(id);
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

            #region 收尾
            // Reached only when both connections were opened and closed without an exception
            // escaping, so the debug timing covers successful calls only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
            #endregion 收尾
        }
        #endregion

        #region public tAllcardEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tAllcardEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetEntityByCode"
                + "，获取实体 Code：" + code
                );
            tAllcardEntity entity = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label is a fixed text, not the method name, so renaming the method
                    // does not change what appears in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The code goes to the manager unchanged; this method neither trims it
                            // nor checks it for emptiness.
                            entity = tAllcardManager.GetEntityByCode(code);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
            #endregion 收尾
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetIdByCode"
                + "，根据 Code：" + code + "，获取 Id"
                );
            // Stays null unless the manager returns a value; an exception leaves the method before
            // it is returned.
            string Id = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The condition is a single pair FieldCode = code, and the column
                            // requested is FieldId. GetProperty returns one string, so at most one
                            // id comes back for a code.
                            Id = tAllcardManager.GetProperty(new KeyValuePair<string, object>(tAllcardEntity.FieldCode, code), tAllcardEntity.FieldId);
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
            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return Id;
            #endregion 收尾
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the other single-value lookups, the log line is written before any connection
            // opens, so a null userInfo fails here first.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetNameByCode"
                + "，根据 Code：" + code + "，获取 Name"
                );
            string name = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Same single-pair condition as GetIdByCode, with FieldName as the
                            // column read. GetNameByCode and GetIdByCode therefore differ only in
                            // their target column.
                            name = tAllcardManager.GetProperty(new KeyValuePair<string, object>(tAllcardEntity.FieldCode, code), tAllcardEntity.FieldName);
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
            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
            #endregion 收尾
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetNameById"
                + "，根据 Id：" + Id + "，获取 Name"
                );
            string name = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Here the condition column is FieldId, so this is the id-keyed twin
                            // of GetNameByCode. A null Id is still passed into the pair and on to
                            // the manager.
                            name = tAllcardManager.GetProperty(new KeyValuePair<string, object>(tAllcardEntity.FieldId, Id), tAllcardEntity.FieldName);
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
            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
            #endregion 收尾
        }
        #endregion

        #endregion 取实体

        #region 获取属性

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperty01"
                + "，根据 Id ：" + id + " ，获取数据列：" + targetField
                );
            // The returned value is a single string whatever the column's type in the table; the
            // conversion to text happens in the manager.
            string vResult = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // targetField names the column to read and is passed through as given.
                            // With targetField set to FieldName this call does the same lookup as
                            // GetNameById.
                            vResult = tAllcardManager.GetProperty(new KeyValuePair<string, object>(tAllcardEntity.FieldId, id), targetField);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>属性值的集合</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws a NullReferenceException when the value is null,
            // before any connection opens. A condition with a null value therefore cannot reach
            // the manager through this overload. KeyValuePair is a struct, so parameter itself is
            // never null.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperty02"
                + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列：" + targetField
                );
            // Only the first overload builds its own condition pair; this one takes the caller's
            // pair as the whole condition.
            string vResult = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The caller's single condition pair is forwarded unchanged together
                            // with the requested column name.
                            vResult = tAllcardManager.GetProperty(parameter, targetField);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件参数集</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>属性值的集合</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole list is logged through ParametersToString; unlike the single-pair
            // overload, no ToString call is made on a value here.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperty03"
                + "，根据条件：" + ConvertUtil.ParametersToString(parameters)
                + "，获取数据列：" + targetField
                );
            string vResult = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The list of pairs is forwarded unchanged as the condition. The
                            // return is still one string, even when the condition could match
                            // several rows; GetProperties returns an array for that case.
                            vResult = tAllcardManager.GetProperty(parameters, targetField);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #endregion 获取属性

        #region 设置属性

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">目标属性名，属性值对应的数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id and the key/value pairs are logged before any change, so the text log holds
            // the intended update even when it later fails.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetProperty01"
                + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters)
                );
            // vResult is the affected-row count the manager reports; it stays 0 only if the call
            // reports 0, because a failure leaves by exception instead.
            int vResult = 0;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the reads, the write methods in this group write no audit entry
                    // before working. Their entry comes after the update and carries the change
                    // text.
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The change text is produced before SetProperty runs, so anything
                            // GetUpdateLog reads from the row reflects its values before this
                            // update.
                            string vUpdateLog = tAllcardManager.GetUpdateLog(id, parameters);

                            // The update is keyed on the given id, with each pair naming a column
                            // and its new value.
                            vResult = tAllcardManager.SetProperty(id, parameters);
                            // The audit entry is written only after SetProperty returns. A failed
                            // update leaves only the exception record and no "设置属性01" entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + vUpdateLog);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">目标属性名，属性值对应的数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString has an overload for the single where pair as well as
            // one for the list of updates; both only produce text for the log.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetProperty02"
                + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）"
                );
            int vResult = 0;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The single condition pair is first turned into one id by reading
                            // FieldId. That id then drives the change text, the update and the
                            // audit entry, so the update is keyed on that one id rather than on
                            // the condition itself.
                            string id = tAllcardManager.GetProperty(whereParameter, tAllcardEntity.FieldId);
                            string vUpdateLog = tAllcardManager.GetUpdateLog(id, parameters);
                            vResult = tAllcardManager.SetProperty(id, parameters);
                            // The audit text uses the resolved id, not the original condition, so
                            // the log shows which row was changed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + vUpdateLog);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">目标属性名，属性值对应的数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The two lists are logged before the id lookup, so the log holds the request even
            // when no row matches.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetProperty03"
                + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）"
                );
            int vResult = 0;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // All matching ids are collected first, then each is updated on its
                            // own. The overload opens no transaction, so updates already made stay
                            // in place if a later one throws.
                            string[] ids = tAllcardManager.GetProperties(whereParameters, tAllcardEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string vUpdateLog = tAllcardManager.GetUpdateLog(id, parameters);
                                // The affected-row counts are summed. For example, ids {"7","9"}
                                // with each update reporting 1 row give vResult 2; an empty ids
                                // array leaves it at 0.
                                vResult += tAllcardManager.SetProperty(id, parameters);
                                // One audit entry is written per id, each with its own change
                                // text.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + vUpdateLog);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件属性名</param>
        /// <param name="values">条件值的集合</param>
        /// <param name="parameter">目标属性名和设定值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array converts each value with ToString for the log
            // text; a null element shows as an empty entry.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetProperty04"
                + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）"
                );
            int vResult = 0;
            #endregion 预处理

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
                            // The transaction begins right after the connection opens. The id
                            // lookup, every per-id update and the commit then share one unit of
                            // work, and the catch rolls the whole set back before logging.
                            bussinessDbHelper.BeginTransaction();

                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Rows whose column name matches any entry of values are resolved to
                            // their FieldId values. The update loop then works on ids only.
                            string[] ids = tAllcardManager.GetProperties(name, values, tAllcardEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string vUpdateLog = tAllcardManager.GetUpdateLog(id, parameter);
                                // This overload updates a single column pair, so the change text
                                // and the update both take that one pair.
                                vResult += tAllcardManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction. Entries written before a
                                // failure therefore remain after the rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + vUpdateLog);
                            }

                            // The commit comes only after the loop has finished, so a partial set
                            // of updates is never committed.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is recorded, so the business
                            // connection is rolled back even if recording the exception throws.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">条件属性名</param>
        /// <param name="values">条件值的集合</param>
        /// <param name="parameters">目标属性名，属性值对应的数组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetProperty05"
                + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）"
                );
            int vResult = 0;
            #endregion 预处理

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
                            // As in SetProperty04, the lookup and all updates run in one
                            // transaction that the catch rolls back.
                            bussinessDbHelper.BeginTransaction();

                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            string[] ids = null;
                            // The check ignores case, so "Id", "ID" and "id" all skip the lookup.
                            // For example, name "ID" with values {12, null} gives ids {"12",
                            // null}. Any other name is resolved through GetProperties. A null name
                            // throws at ToLower inside the try, and the catch then rolls back the
                            // still-empty transaction.
                            if (name.ToLower() != "id")
                                ids = tAllcardManager.GetProperties(name, values, tAllcardEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // In the id branch the ids are not checked against the table; each is
                            // passed straight to GetUpdateLog and SetProperty. A value repeated in
                            // values is updated once per occurrence, and its counts are added
                            // again.
                            foreach (string id in ids)
                            {
                                // This overload takes a list of column pairs, so one id may have
                                // several columns changed in a single SetProperty call.
                                string vUpdateLog = tAllcardManager.GetUpdateLog(id, parameters);
                                vResult += tAllcardManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + vUpdateLog);
                            }
                            // Committed only after every id has been processed; any exception
                            // before this line leads to the rollback below.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 按Id批量更新列属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主键的集合</param>
        /// <param name="updateField">需要更新列的属性名</param>
        /// <param name="updateValues">需要更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined only for the log text; a null ids or updateValues array
            // throws in string.Join here, before any connection opens.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetBatchProperties"
                + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）"
                );
            int vResult = 0;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This method writes a start audit entry before the business work as well as
                    // one entry per id afterwards, so a failed batch still leaves its start entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // ids and updateValues pair up by position. For example, ids {"a","b"}
                            // with updateValues {"x","y"} sets a to x and b to y. Mismatched
                            // lengths, say 2 ids and 3 values, throw before the transaction
                            // begins, so no update runs. The exception is recorded here and again
                            // by each catch block it passes through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception1 = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception1);
                                throw exception1;
                            }
                            // The transaction starts only after the length check, so only the
                            // per-id updates are inside it.
                            bussinessDbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. The length
                            // check above ensures it never runs past the end.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // A new pair is built from updateField and the matching value. The
                                // same pair is used for the change text and for the update, so the
                                // log describes exactly what is written.
                                string vUpdateLog = tAllcardManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                vResult += tAllcardManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + vUpdateLog);
                                // The index advances after the audit entry, so the next id takes
                                // the next value.
                                i++;
                            }
                            // All paired updates are committed together. The reported count is the
                            // sum of what each SetProperty call returned.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按Code批量更新列属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">需要更新列的属性名的集合</param>
        /// <param name="updateField">需要更新列的属性名</param>
        /// <param name="updateValues">需要更新的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The codes are logged as the "in (...)" condition and the values in order, matching
            // the positional pairing used below.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetBatchPropertiesByCode"
                + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）"
                );
            int vResult = 0;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // No length check precedes this transaction. If updateValues is
                            // shorter than codes, indexing throws at the first missing position
                            // and the catch rolls back the earlier updates. Extra values beyond
                            // the number of codes are ignored.
                            bussinessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The code is used as the condition directly, through the
                                // manager's condition-pair SetProperty, without resolving ids
                                // first. The count adds whatever each call reports.
                                vResult += tAllcardManager.SetProperty(new KeyValuePair<string, object>(tAllcardEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text is built from the code and the new value, not
                                // from GetUpdateLog, so it records the value set but not the value
                                // it replaced.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // The commit covers all codes at once; the audit entries already
                            // written through the user-center helper stay whether or not the
                            // commit is reached.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #endregion 设置属性

        #region 获取属性数组

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件属性名</param>
        /// <param name="values">条件值的集合</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>属性值的集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The array is joined for the log text, so a null values array throws here before any
            // connection opens.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperties01"
                + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField
                );
            string[] vResult = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Returns the targetField values of all rows whose fieldName matches
                            // any entry of values. SetProperty04 and SetProperty05 use the same
                            // lookup with FieldId as the target.
                            vResult = tAllcardManager.GetProperties(fieldName, values, targetField);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件参数集</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>属性值的集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log text only; it reaches the manager
            // unchanged.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：GetProperties02"
                + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField
                );
            string[] vResult = null;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The list of pairs is the whole condition, and one string is returned
                            // per matching row. SetProperty03 uses this lookup with FieldId to
                            // find the rows it updates.
                            vResult = tAllcardManager.GetProperties(whereParameters, targetField);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #endregion 获取属性数组

        #region 修改数据

        #region public string Add(BaseUserInfo userInfo, tAllcardEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tAllcardEntity entity, out string statusCode, out string statusMessage)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The entity's contents are not logged here; the new id appears only in the audit
            // entry after the insert.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：Add"
                );
            // Id and statusCode start empty, and statusMessage is assigned only on success. C#
            // accepts this because every path that skips that assignment ends in a throw.
            string Id = string.Empty;
            statusCode = string.Empty;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // AddEntity returns the new key, which is both returned to the caller
                            // and written into the audit text.
                            Id = tAllcardManager.AddEntity(entity);
                            // The status text is taken from StatusCode.OKAdd, and GetStateMessage
                            // turns it into the message returned through statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tAllcardManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert, so it records the key
                            // that was actually assigned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + Id + ")");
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return Id;
            #endregion 收尾
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tAllcardEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tAllcardEntity entity, out string statusCode, out string statusMessage)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：Update"
                );
            // vResult holds the row count reported by UpdateEntity.
            int vResult = 0;
            statusCode = string.Empty;
            // vUpdateLog is declared outside the try blocks, but it is only used inside the inner
            // block after it has been filled.
            string vUpdateLog = string.Empty;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // The change text is computed before UpdateEntity runs, so anything it
                            // reads from the stored row reflects the state before this update.
                            vUpdateLog = tAllcardManager.GetUpdateLog(entity);
                            // The update runs without a transaction of its own; it is a single
                            // UpdateEntity call.
                            vResult = tAllcardManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tAllcardManager.GetStateMessage(statusCode);
                            // The audit text combines entity.Id with the change text; it is
                            // written only after UpdateEntity returns.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + vUpdateLog);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged as given; no existence check is made before the delete flag is set.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetDeleted01"
                + "，Id（" + id + "）"
                );
            int vResult = 0;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike SetDeletedByCode, this overload writes its audit entry before the
                    // business work, so the entry exists even if the flag is never set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // Passes false as the second argument, the same value the list
                            // overload and both batch overloads pass.
                            vResult = tAllcardManager.SetDeleted(id, false);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按条件参数设置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws for a null value, so a condition with a null value
            // stops here, before any connection opens.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetDeleted02"
                + "，条件：" + parameter.Key + "=" + parameter.Value.ToString()
                );
            int vResult = 0;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry repeats the condition text and is written before the
                    // business connection is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // The single pair is wrapped in a one-element array, so this goes
                            // through the array form of SetDeleted, not the single-pair form that
                            // SetDeletedByCode calls.
                            vResult = tAllcardManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件参数的集合设置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件参数的集合</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetDeleted03"
                + "，参数：" + ConvertUtil.ParametersToString(parameters)
                );
            int vResult = 0;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists the condition pairs and is written before the business
                    // work, like the other SetDeleted overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // The whole list is forwarded as the condition, with false as the
                            // second argument.
                            vResult = tAllcardManager.SetDeleted(parameters, false);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按Code设置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号Code</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before any connection opens; a null code is logged as empty and
            // still used as the condition.
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：SetDeletedByCode"
                + "，Code（" + code + "）"
                );
            int vResult = 0;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // The condition is the single pair FieldCode = code passed straight to
                            // the manager, without resolving an id first.
                            vResult = tAllcardManager.SetDeleted(new KeyValuePair<string, object>(tAllcardEntity.FieldCode, code));
                            // The audit entry comes after the flag is set and names the code, not
                            // the ids of the affected rows.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tAllcardEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量增加实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tAllcardEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：BatchAdd"
                );
            // Id holds only the most recent key. After the loop it is the key of the last entity,
            // and for an empty array it stays string.Empty.
            string Id = string.Empty;
            statusCode = string.Empty;
            #endregion 预处理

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
                            // All inserts share one transaction, so either all of them are
                            // committed or the catch rolls all of them back.
                            bussinessDbHelper.BeginTransaction();

                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Entities are added in array order. An empty array skips the loop and
                            // still reports OKAdd and commits an empty transaction.
                            foreach (tAllcardEntity entity in entities)
                            {
                                Id = tAllcardManager.AddEntity(entity);
                                // One audit entry is written per inserted key, through the
                                // user-center helper. Entries written before a failure remain
                                // after the business rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + Id + "）");
                            }
                            // The status is set once after the loop; callers get one status for
                            // the whole batch, not one per entity.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tAllcardManager.GetStateMessage(statusCode);
                            // The commit follows the status assignment, so the status text is
                            // already set when the transaction closes.
                            bussinessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes every insert made so far in this call; the returned
                            // keys of those inserts never reach the caller, because the method
                            // rethrows.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return Id;
            #endregion 收尾
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tAllcardEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态代码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tAllcardEntity[] entities, out string statusCode, out string statusMessage)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：BatchUpdate"
                );
            // vResult sums the row counts that each UpdateEntity call reports.
            int vResult = 0;
            statusCode = string.Empty;
            #endregion 预处理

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
                            // All updates share one transaction, committed only after the loop
                            // completes.
                            bussinessDbHelper.BeginTransaction();

                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Entities are updated in array order; an empty array leaves vResult
                            // at 0 and still reports OKUpdate.
                            foreach (tAllcardEntity entity in entities)
                            {
                                string vUpdateLog = tAllcardManager.GetUpdateLog(entity);
                                // The change text for each entity is computed before its own
                                // update, so it reflects the row as stored before that entity was
                                // applied.
                                vResult += tAllcardManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + vUpdateLog);
                            }
                            // One status covers the whole batch, set after all updates succeeded.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tAllcardManager.GetStateMessage(statusCode);
                            // Committing after the status assignment means any exception from
                            // GetStateMessage also rolls the batch back.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 按Id批量设置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主键的集合</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：BatchSetDelete"
                + "，批量设置删除标志 ids：" + string.Join(",", ids)
                );
            int vResult = 0;
            #endregion 预处理

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing all ids is written before the business work, so it
                    // exists even if the batch is rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper bussinessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bussinessDbHelper.Open(BusinessDbConnection);
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);

                            // The transaction wraps a single SetDeleted call, so whatever rows
                            // that call changes are committed or rolled back together.
                            bussinessDbHelper.BeginTransaction();
                            // The whole ids array goes to the manager in one call, with false as
                            // the second argument.
                            vResult = tAllcardManager.SetDeleted(ids, false);
                            // Committed immediately after the single call; no per-id audit entries
                            // are written.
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

            #region 收尾
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号的集合</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            #region 预处理
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(
                " User: " + userInfo.RealName
                + "，服务：" + serviceName
                + "，方法：BatchSetDeleteByCodes"
                + "，Code：" + string.Join(",", codes)
                );
            // vResult is the row count SetDeleted reports for the resolved ids.
            int vResult = 0;
            // Ids is declared outside the try blocks and filled by the code lookup below; it is
            // only read after that lookup has succeeded.
            string[] Ids = null;
            #endregion 预处理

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
                            tAllcardManager tAllcardManager = new tAllcardManager(bussinessDbHelper, userInfo);
                            // Codes are resolved to ids before BeginTransaction, so the lookup
                            // runs outside the transaction and only the delete-flag change is
                            // inside it.
                            Ids = tAllcardManager.GetProperties(tAllcardEntity.FieldCode, codes, tAllcardEntity.FieldId);

                            // The transaction begins after the lookup, so the rollback in the
                            // catch undoes only the delete-flag change.
                            bussinessDbHelper.BeginTransaction();
                            // The resolved ids, not the codes, go to SetDeleted, with false as the
                            // second argument like BatchSetDelete.
                            vResult = tAllcardManager.SetDeleted(Ids, false);
                            bussinessDbHelper.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // ids rather than the codes, so it names the rows that were flagged.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", Ids));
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

            #region 收尾
            // The timer ends only after both connections are closed, so the reported time includes
            // opening and closing them.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return vResult;
            #endregion 收尾
        }
        #endregion

        #endregion 修改数据
    }
}
