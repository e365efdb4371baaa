/*
 * Provides create, read, update and soft-delete operations on the tRoomUseInBookDetail table as a
 * service object. Every method runs the same frame. It starts a debug timer and writes a text log
 * line. It then opens one helper on the user-center database, used only for audit entries and
 * exception records, and a second helper on the business database. The work goes through a new
 * tRoomUseInBookDetailManager bound to the business helper, and both helpers are closed in finally
 * blocks, business first. Calls share no state beyond the service name and the two connection
 * strings. The batch writers and the name/values updates also wrap the business work in a
 * transaction: they commit after the last row and roll back on any exception before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;
using DotNet.Business;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInBookDetail
    /// 客房预订详细表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUseInBookDetailService : MarshalByRefObject, ItRoomUseInBookDetailService, ItRoomUseInBookDetailServiceAuto
    {
        /// <summary>
        /// Service tag passed to every BaseLogManager entry in this class and included in most text
        /// log lines, so audit records from these methods can be told apart from those of other
        /// services sharing the user-center log.
        /// </summary>
        private string serviceName = "tRoomUseInBookDetail";

        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when an instance is constructed;
        /// because the fields are readonly, a later change to BaseSystemInfo reaches only instances
        /// created after it. This one is opened by every method, but only for audit and exception
        /// logging, never for table data.
        /// </summary>
        readonly String UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;               // 默认为用户中心数据库
        /// <summary>
        /// Connection string for the database holding the tRoomUseInBookDetail rows; every manager
        /// created in this class, and the paging call through DbLogic, runs on a helper opened with
        /// it.
        /// </summary>
        readonly String BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;               // 默认为平台数据库
        
        #region 取数据表 GetDataTable(批量查询)
        /// <summary>
        /// 获取数据表
        /// 返回 DataTable
        /// 自定义 条件取数
        /// 1.2.1 用于  批量查询
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">键名 如tRoomUseInBookDetail表的字段 Code</param>
        /// <param name="values">属性数组 多值用英文逗号分隔</param>
        /// <returns>tRoomUseInBookDetail对象表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, String fieldName, String[] values)
        {
            // The returned start value is handed to EndDebug at the end of the method; when any
            // step below throws, control leaves before EndDebug runs, so failed calls record a
            // start but no end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must not be null because RealName is read here, and values must not be null
            // because string.Join on a null array throws ArgumentNullException, before any
            // database is opened. The log shows the filter as fieldName in (a,b,c).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table named after the entity, but on success it is replaced by
            // the manager's result; on failure the method throws, so this empty table is never
            // returned.
            DataTable dt = new DataTable(tRoomUseInBookDetailEntity.TableName);
            // Two helpers are used per call. This one, on the user-center database, writes only
            // the access entry and exception records. The nested business helper reads the data.
            // The using block disposes each helper after its finally block has already closed it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business query runs, so a request is
                    // recorded even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                    try
                    {
                        // The business connection is opened only after the audit entry succeeded;
                        // a failure in logging skips the data query entirely.
                        businessDbHelper.Open(BusinessDbConnection);
                        tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                        // Rows are selected where fieldName matches any of values, ordered by the
                        // entity's sort-code column. The order is fixed here, unlike the other
                        // GetDataTable overloads, which accept a caller-supplied sort.
                        dt = tRoomUseInBookDetailManager.GetDataTable(fieldName, values, tRoomUseInBookDetailEntity.FieldSortCode);
                        // The name is set again after the call, so the returned table carries the
                        // entity's table name whatever name the manager's table had.
                        dt.TableName = tRoomUseInBookDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the business database are recorded through the
                        // user-center helper, which is still open here because its Close runs only
                        // in the outer finally.
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                        // The rethrow goes to the outer catch, which passes the same exception to
                        // LogException again before rethrowing it to the caller.
                        throw ex;
                    }
                    finally
                    {
                        // Closes the business connection whether the query succeeded or not; this
                        // finally runs before the outer one, so the business helper is always
                        // released before the user-center helper.
                        businessDbHelper.Close();
                    }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // access entry, as well as exceptions rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Runs after the inner finally, so by the time the exception or result leaves
					// the using block, both connections have been closed.
					userCenterDbHelper.Close();
				}
            }
			// Reached only on success, since every catch above rethrows.
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取数据表(字段、条件、排序) GetDataTable

        /// <summary>
        /// 获取数据表
        /// 返回 DataTable
        /// 无条件取数
        /// 1.2.2 用于 查询界面 【获取满足条件的所有数据】
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">返回记录集的字段名</param>
        /// <param name="whereSql">WHERE SQL 条件谓词</param>
        /// <param name="sort">SQL 排序表达式</param>
        /// <returns>tRoomUseInBookDetail对象表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing frame as the batch query above; the start value pairs with EndDebug at
            // the bottom of the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Any of the three strings may be null; C# concatenation treats null as an empty
            // string, so the log line still forms. The sort logged is the caller's value, before
            // the default below is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so calling with
            // only userInfo passes no field list and no condition to the manager, with rows
            // ordered by that column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInBookDetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomUseInBookDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the query, so it exists even when
                    // whereSql makes the query fail.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                        // selectField, whereSql and the resolved sort go to the manager unchanged.
                        // This method does not validate or rewrite them, so the caller's text
                        // reaches the manager as given.
                        dt = tRoomUseInBookDetailManager.GetDataTable(selectField, whereSql, sort);
                        // Renamed after the call, as in the batch overload, so every GetDataTable
                        // variant returns a table with the same name.
                        dt.TableName = tRoomUseInBookDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // Logged through the user-center helper, which stays open until the outer
                        // finally.
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        // Business connection released first on every path, before the user-center
                        // helper is closed in the outer finally.
                        businessDbHelper.Close();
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
					// Closes the audit connection last, after the business helper, on both the
					// success and failure paths.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        
        /// <summary>
        /// 获取数据表
        /// 返回 DataTable
        /// 自定义 条件取数
        /// 1.2.3 用于 查询界面 【自定义查询条件】
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件列表</param>
        /// <param name="selectField">选择的字段</param>
        /// <param name="sort">排序的字段</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timing starts before the condition list is formatted for the log, so formatting time
            // is included.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition list for the log. As in the
            // overload above, the sort written here may still be empty, because the default is
            // applied just below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the overload above: an empty or null sort becomes the entity's
            // sort-code column before the query is built.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseInBookDetailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomUseInBookDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry is written before the condition list is used, so a query that
                    // fails on a bad condition is still recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The manager receives the arguments in a different order from this
                            // method's signature: selectField first, then the condition list, then
                            // the sort.
                            dt = tRoomUseInBookDetailManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tRoomUseInBookDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures while building or running the conditional query are
                            // recorded here, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business helper closed even when the manager throws, before control
                            // reaches the outer catch.
                            businessDbHelper.Close();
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
                    // Final close of the audit connection, reached on every path through this
                    // method.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 取分页数据表 GetDataTableByPage

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前索引页（1,2,3,...，页计算从1开始）</param>
        /// <param name="pageSize">每页记录数 如果是-1则不分页</param>
        /// <param name="selectField">选择的字段列表</param>
        /// <param name="whereSql">WHERE 条件(不含where关键字)</param>
        /// <param name="group">Group by 子句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timing starts before logging, so the recorded duration covers the whole paged call,
            // including both connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // pageIndex is logged, but pageSize and group are not. Unlike the GetDataTable
            // overloads, the sort is used below exactly as given, with no fallback to the
            // sort-code column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table; on success it is replaced by DbLogic's page, and on failure the
            // method throws.
            DataTable dt = new DataTable(tRoomUseInBookDetailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the paged query, so it exists even if the query
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        // Paging bypasses the manager and calls DbLogic directly with the table
                        // name and the Id column. recordCount is assigned by this call, and
                        // because every failure path throws, callers only see it after a
                        // successful query. With the 1-based numbering documented above, pageIndex
                        // 2 and pageSize 20 name the second block of 20 rows, rows 21 to 40.
                        dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tRoomUseInBookDetailEntity.TableName, tRoomUseInBookDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                        // Ensures the page carries the entity's table name like the other
                        // table-returning methods.
                        dt.TableName = tRoomUseInBookDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // Errors from DbLogic, such as a malformed selectField or group, are
                        // logged here before being rethrown.
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        // Closes the business connection after the page is read or the query
                        // fails.
                        businessDbHelper.Close();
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
					// Closes the audit connection last.
					userCenterDbHelper.Close();
				}
            }
            // Reached only when the page was read successfully.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取实体 + tRoomUseInBookDetailEntity GetEntity(取1个实体对象)
        /// <summary>
        /// 实体 + tRoomUseInBookDetailEntity GetEntity(取1个实体对象)
        /// 根据主健 获取 tRoomUseInBookDetail对象
        /// 1.4.1 根据ID 获取 实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主健</param>
        /// <returns>tRoomUseInBookDetail对象</returns>
        public tRoomUseInBookDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start of the timing frame for a single-entity read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The id is logged as received; a null id simply prints as empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Stays null until the manager returns. The method passes back whatever GetEntity
            // returns, null included, without checking it.
            tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry comes first, so a lookup for an id that is not present is
                    // still recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The id goes to the manager as received; this method adds no filter
                            // of its own.
                            tRoomUseInBookDetailEntity = tRoomUseInBookDetailManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the lookup is logged here and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed whether or not an entity was
                            // found.
                            businessDbHelper.Close();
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
					// Closes the audit connection, which both catch blocks above use for exception
					// records.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInBookDetailEntity;
        }
     
        /// <summary>
        /// 实体 + tRoomUseInBookDetailEntity GetEntityByCode(取1个实体对象)
        /// 根据 Code 获取 tRoomUseInBookDetail对象
        /// 1.4.2 根据Code 获取 实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">能定位到1条记录的记录编号</param>
        /// <returns>tRoomUseInBookDetail对象</returns>
        public tRoomUseInBookDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timing frame for the lookup by code, mirroring GetEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            tRoomUseInBookDetailEntity tRoomUseInBookDetailEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label here is Chinese text, while the text log above uses the
                    // method name, so searching both logs needs both labels.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The code is meant to identify one record; if several rows share it,
                            // which one comes back is decided by the manager, not here.
                            tRoomUseInBookDetailEntity = tRoomUseInBookDetailManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the code lookup.
                            businessDbHelper.Close();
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
					// Closes the audit connection on every path.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tRoomUseInBookDetailEntity;
        }
        #endregion

        #region 取主键 GetIdByCode

        /// <summary>
        /// 取主键 
        /// 根据 编号 获取 tRoomUseInBookDetail对象的主键
        /// 1.5.1 根据Code 获取 Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">能定位到1条记录的记录编号</param>
        /// <returns>tRoomUseInBookDetail主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timing frame for mapping a code to its primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts the return below because the only
            // path reaching it runs through the assignment in the inner try; every other path
            // throws.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the lookup, with the label as it stands.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Single-condition lookup: Code equals the given code, reading the Id
                            // column as a string. For example, code "A01" becomes the pair
                            // (FieldCode, "A01"), and the result is that row's Id.
                            value = tRoomUseInBookDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldCode, code), tRoomUseInBookDetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Failures of the code lookup are logged here and rethrown.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released after the Id is read.
                            businessDbHelper.Close();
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
					// Audit connection closed after the business helper.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 取名称 GetName

        /// <summary>
        /// 取名称 GetName
        /// 根据 tRoomUseInBookDetail对象 获取 名称
        /// 1.6.1 根据Code 获取 Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">能定位到1条记录的记录编号</param>
        /// <returns>tRoomUseInBookDetail 名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timing frame for reading a name by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            // Assigned only in the inner try, like the Id lookup above; every other path throws.
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, with FieldName as the
                            // target column, so the two methods differ only in the column
                            // returned.
                            value = tRoomUseInBookDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldCode, code), tRoomUseInBookDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the name is read.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 取名称 GetName
        /// 根据主健获取名称
        /// 1.6.2 根据Id 获取 Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">主健</param>
        /// <returns>tRoomUseInBookDetail名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timing frame for reading a name by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The parameter is spelled Id with a capital letter here; it is logged and used
            // unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Filters on the Id column rather than Code, otherwise identical to
                            // GetNameByCode.
                            value = tRoomUseInBookDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldId, Id), tRoomUseInBookDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business helper closed before the audit helper.
                            businessDbHelper.Close();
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
					// Closes the audit connection on every path.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 取属性 GetProperty
        /// <summary>
        /// 取属性 GetProperty
        /// 根据主健获取tRoomUseInBookDetail指定属性
        /// 1.7.1 根据ID 获取 某列数据
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主健</param>
        /// <param name="targetField">目标列</param>
        /// <returns>tRoomUseInBookDetail指定属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timing frame for reading one column by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // targetField is logged as given; it names the column to read, not a value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The condition is always Id equals id, and targetField is passed
                            // through unchecked. GetNameById is the same call with FieldName as
                            // the target.
                            value = tRoomUseInBookDetailManager.GetProperty(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection after the column is read.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>
        /// 取属性 GetProperty
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.7.2 根据指定 单列 数据
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>tRoomUseInBookDetail对象指定属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timing frame for reading one column under a caller-supplied condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value must not be null: ToString is called on it while building the log
            // text, which throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The caller's pair is forwarded as the only condition: the key is a
                            // column name and the value is what it must equal.
                            value = tRoomUseInBookDetailManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        
        /// <summary>
        /// 取属性 GetProperty
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.7.3 根据指定 多条件 数据
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>tRoomUseInBookDetail对象指定属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Timing frame for reading one column under several conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log line by
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // All pairs go to the manager as one condition set, and a single
                            // string comes back even if several rows match; GetProperties returns
                            // one value per row instead.
                            value = tRoomUseInBookDetailManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 设置属性 SetProperties(更新指定的tRoomUseInBookDetail字段)

        /// <summary>
        /// 设置属性 SetProperty
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.8.1 根据 详细查询 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主健</param>
        /// <param name="parameters">待更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timing frame for updating columns of one row by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The intended changes are written to the text log before anything is touched, so the
            // log shows them even if the update fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0 and takes the manager's count; it is returned only on success.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, this write opens the user-center helper without an
                    // access entry first. The only audit entry is added after the update succeeds,
                    // with the change text attached.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                        // The change text is computed before SetProperty writes, so any values it
                        // reads from the row are the pre-update ones; swapping these two lines
                        // would let it read already-updated values.
                        string strLog = tRoomUseInBookDetailManager.GetUpdateLog(id, parameters);
                        // No transaction is opened for this single-row update. The manager's
                        // return value becomes the affected-row count.
                        result = tRoomUseInBookDetailManager.SetProperty(id, parameters);
                        // Because this entry follows the update, a failed update leaves no audit
                        // entry, only the exception record.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strLog);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        // Closes the business connection after the update, or after a failure.
                        businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 设置属性 SetProperty
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.8.2 根据指定单列 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">待更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Timing frame for updating one row found by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called here with a single pair and with a list, so
            // it accepts both shapes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written at open time; auditing happens after the update
                    // below.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                    try
                    {
                        businessDbHelper.Open(BusinessDbConnection);
                        tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                        // The condition is first resolved to a single Id. When several rows match,
                        // only the one Id the manager returns is updated, so this overload suits
                        // conditions on columns whose values identify one row.
                        string id = tRoomUseInBookDetailManager.GetProperty(whereParameter, tRoomUseInBookDetailEntity.FieldId);
                     
                        // Change text built for that Id before it is written, in the same order as
                        // the Id-based overload.
                        string strLog = tRoomUseInBookDetailManager.GetUpdateLog(id, parameters);
                        // Updates by the resolved Id, not by the original condition.
                        result = tRoomUseInBookDetailManager.SetProperty(id, parameters);
                        // The audit text names the resolved Id, so it shows which row was changed
                        // rather than the condition used to find it.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + strLog);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        // Business connection closed after the update.
                        businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
      
        /// <summary>
        /// 设置属性 SetProperty
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.8.3 根据指定多条件设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">待更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Timing frame for updating every row that matches several conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the condition list and the update list are rendered into the log line before
            // any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As with the other writers, no access entry is written at open time; each
                    // updated row gets its own entry below.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Every matching Id is collected first and then updated one at a time.
                            // An empty result leaves result at 0 and writes no audit entries.
                            string[] ids = tRoomUseInBookDetailManager.GetProperties(whereParameters, tRoomUseInBookDetailEntity.FieldId);
                            // No transaction wraps this loop, so if one update throws, rows
                            // updated in earlier iterations keep their new values.
                            foreach (string id in ids)
                            {
                                string strLog = tRoomUseInBookDetailManager.GetUpdateLog(id, parameters);
                                // result accumulates the per-row counts: three matched Ids that
                                // each change one row end at 3.
                                result += tRoomUseInBookDetailManager.SetProperty(id, parameters);
                                // One audit entry per Id, each carrying its own change text.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the loop or a failure.
                            businessDbHelper.Close();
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
                    // Closes the audit connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性_多条件 SetProperties(更新指定的tRoomUseInBookDetail字段)

        /// <summary>
        /// 设置属性_多条件 SetProperties
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.9.1 根据多条件设置属性
        /// 输入参数不使用 List<KeyValuePair<string, object>>类型，是考虑WCF传输的问题
        /// </summary>
        /// <param name="userInfo">当前用户</param> 
        /// <param name="name">键名</param>
        /// <param name="values">属性数组</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timing frame for applying one column/value pair to every row whose column name holds
            // any of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values must be non-null because string.Join reads it for the log. The log labels the
            // name/values pair as the condition and the single pair as the update, which is how
            // they are used below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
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
                            // The transaction begins before the Id lookup, so the lookup and all
                            // updates run inside it on the business helper; an exception anywhere
                            // below rolls them all back.
                            businessDbHelper.BeginTransaction();

                            // Created after BeginTransaction, on the same helper, so its calls
                            // take part in the open transaction.
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Selects the Ids of rows whose name column holds any of values. For
                            // example, name "Code" with values {"A","B"} collects the Ids of both
                            // codes' rows.
                            string[] ids = tRoomUseInBookDetailManager.GetProperties(name, values, tRoomUseInBookDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Change text is built per Id before the write, with the same
                                // single pair applied to each Id.
                                string strLog = tRoomUseInBookDetailManager.GetUpdateLog(id, parameter);
                                // Adds each row's count to the running total returned at the end.
                                result += tRoomUseInBookDetailManager.SetProperty(id, parameter);
                                // These audit entries go through the user-center helper, not the
                                // helper holding the transaction, so they are written as the loop
                                // runs and are not undone by the rollback below.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }

                            // Commits only after every Id has been updated, so the business rows
                            // change together or, after a failure, not at all.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before the exception is logged, so the business
                            // transaction is ended even if logging then fails.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Closes the audit connection after the business helper.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
       
        /// <summary>
        /// 设置属性_多条件 SetProperty
        /// 根据条件获取tRoomUseInBookDetail对象指定属性
        /// 1.9.2 根据多条件设置属性
        /// 输入参数不使用 List<KeyValuePair<string, object>>类型，是考虑WCF传输的问题
        /// </summary>
        /// <param name="userInfo">当前用户</param> 
        /// <param name="name">键名</param>
        /// <param name="values">属性数组</param>
        /// <param name="parameters">更新字段列表</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timing frame for applying a list of column updates to rows chosen by name and
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join; the update list is rendered by
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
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
                            // Like the single-pair overload, the whole lookup-and-update sequence
                            // runs in one business transaction.
                            businessDbHelper.BeginTransaction();

                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Filled by one of the two branches below; it is never left null when
                            // the loop starts.
                            string[] ids = null;
                            // A name of "id" in any letter case, such as "ID" or "Id", skips the
                            // lookup and treats values as the Ids themselves; any other name is a
                            // column to search. name must not be null, because ToLower is called
                            // on it.
                            if (name.ToLower() != "id")
                                ids = tRoomUseInBookDetailManager.GetProperties(name, values, tRoomUseInBookDetailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id is handled in turn. A null element from the direct-Id branch
                            // is passed on as a null id to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                // Change text for this Id is built before its update, keeping the
                                // read-before-write order used throughout this class.
                                string strLog = tRoomUseInBookDetailManager.GetUpdateLog(id, parameters);
                                // Adds the manager's count for this Id, so two Ids each changing
                                // one row return 2.
                                result += tRoomUseInBookDetailManager.SetProperty(id, parameters);
                                // Audit entries are written through the user-center helper as the
                                // loop runs, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strLog);
                            }
                            // Commit follows the last update; any exception before it leads to the
                            // rollback below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量设置属性 SetBatchPropertie(用于批量 结账)

        /// <summary>
        /// 批量设置属性 SetBatchPropertie
        /// 1.10.1 结账功能(用于前台界面)
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">键值数组</param>
        /// <param name="updateField">要更新的列</param>
        /// <param name="updateValues">新列值数组</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timing frame for the position-paired batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ids and updateValues must both be non-null, since string.Join reads both to build
            // the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other writers, this one logs a start entry before touching the
                    // business database, then one entry per updated Id.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);

                            // The two arrays are paired by position, so their lengths must match.
                            // A mismatch is reported before any transaction begins or any row
                            // changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // This exception is thrown inside the inner try, so the inner
                                // catch below also receives it and passes it to LogException again
                                // on its way out.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            // Begun only after the length check passes, so every per-row update
                            // below shares one transaction.
                            businessDbHelper.BeginTransaction();

                            // j is the position of the current Id and picks the matching new
                            // value: ids {"1","2"} with updateValues {"x","y"} sets updateField to
                            // "x" on row 1 and "y" on row 2.
                            int j = 0;
                            foreach (string iid in ids)
                            {
                                // A fresh single pair (updateField, value at j) is built for both
                                // the change text and the update, so both describe the same
                                // change.
                                string strLog = tRoomUseInBookDetailManager.GetUpdateLog(iid, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // Adds this row's count to the total returned to the caller.
                                result += tRoomUseInBookDetailManager.SetProperty(iid, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + iid + ")：" + strLog);
                                // Advanced after each Id, so it stays aligned with the foreach
                                // position.
                                j++;
                            }
                            // Commits all paired updates at once after the last row.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all paired updates made before the failure, then logs and
                            // rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编号批量设置属性
        /// <summary>
        /// 按编号批量设置批量属性
        /// 1.11.1 客账接口(仅供客账接口使用)
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">要更新的列</param>
        /// <param name="updateValues">要更新的列的新值数组</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timing frame for the code-keyed batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // codes and updateValues must be non-null for string.Join while the log line is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here, unlike SetBatchProperties; audit entries are
                    // added per code inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);

                            // No length check precedes the transaction. If updateValues is shorter
                            // than codes, updateValues[j] throws IndexOutOfRangeException partway
                            // through and the catch rolls back every earlier update. Extra values
                            // beyond codes.Length are ignored.
                            businessDbHelper.BeginTransaction();

                            int j = 0;
                            foreach (string code in codes)
                            {
                                // Updates directly by a Code condition, without resolving Ids
                                // first and without GetUpdateLog, so the audit text records only
                                // the code, column and new value, not the change text the other
                                // writers produce.
                                result += tRoomUseInBookDetailManager.SetProperty(new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // The audit text is built from the same updateValues[j] that was
                                // written, so each entry shows the value actually applied to that
                                // code.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[j] + "");
                                // Keeps j in step with the position of code in codes.
                                j++;
                            }
                            // Commits once, after every code has been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all code-keyed updates from this call before logging and
                            // rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取多属性GetProperties(按主键Id字符串组获取多个指定的列的值)
        /// <summary>
        /// 取多属性 GetProperties
        /// 根据字符串Id数组获取tRoomUseInBookDetail对象指定属性Id数组
        /// 1.12.1 根据字符串数组 批量查询
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">键名</param>
        /// <param name="values">属性数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>tRoomUseInBookDetail对象指定属性Id数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timing frame for reading one column from many rows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join; the log shows the filter as fieldName in
            // (...).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only on the success path; every failure throws before the return.
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Returns one targetField value for each row where fieldName holds any
                            // of values. The array order, and whether duplicates are removed, are
                            // decided by the manager.
                            value = tRoomUseInBookDetailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the values are read.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
    
        /// <summary>
        /// 取多属性 GetProperties
        /// 根据条件获取tRoomUseInBookDetail对象指定属性Id数组
        /// 1.12.2 根据查询条件 批量查询
        /// 输入参数不使用 List<KeyValuePair<string, object>>类型，是考虑WCF传输的问题
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">查询条件列表</param>
        /// <param name="targetField">目标列</param>
        /// <returns>tRoomUseInBookDetail对象指定属性Id数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timing frame for reading one column from every row matching a condition list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered by ConvertUtil.ParametersToString for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Unlike GetProperty03, which returns one string, this returns the
                            // targetField value of every matching row. SetProperty03 uses the same
                            // manager call with the Id column to find the rows it updates.
                            value = tRoomUseInBookDetailManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 增、删、改(事务支持 + 记录操作日志 + 记录修改日志)
        #region 单条数据处理
        /// <summary>
        /// 增 Add
        /// 新增数据
        /// 2.1.1 根据 新实体 新增数据
        /// 保存数据后记录操作日志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">tRoomUseInBookDetail对象</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述信息</param>   
        /// <returns>新增记录的主键</returns>
        public string Add(BaseUserInfo userInfo, tRoomUseInBookDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing frame for a single insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's values do not appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");

            // Holds the key returned by AddEntity. It is returned only after a successful insert.
            string names = string.Empty;
            // statusCode is preset, but statusMessage is assigned only on success; the compiler
            // allows this because every failure path throws instead of returning.
            statusCode = string.Empty;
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
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // No transaction is opened for a single insert. The returned string is
                            // the new record's key and is also written into the audit entry.
                            names = tRoomUseInBookDetailManager.AddEntity(entity);
                            // The success code is fixed to OKAdd; the message text is looked up
                            // from it by the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseInBookDetailManager.GetStateMessage(statusCode);
                            // The audit entry follows the insert, so a failed insert leaves only
                            // an exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + names + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after the insert or a failure.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return names;
        }
        /// <summary>
        /// 改 Update
        /// 2.2.1 根据id更新数据
        /// 修改数据前自动记录修改日志
        /// </summary> 
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">tRoomUseInBookDetail对象</param>  
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述信息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tRoomUseInBookDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Timing frame for a single-entity update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");

            int result = 0;
            statusCode = string.Empty;
            // Holds the change text built before the write, so it is available for the audit entry
            // after UpdateEntity has run.
            string strLog = string.Empty;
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
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Built from the entity before UpdateEntity writes it, so any stored
                            // values it reads are still the old ones.
                            strLog = tRoomUseInBookDetailManager.GetUpdateLog(entity);
                            // No transaction for a single update; the manager's count is returned
                            // as the number of affected rows.
                            result = tRoomUseInBookDetailManager.UpdateEntity(entity);
                            // Fixed success code for updates; the message text is looked up from
                            // it by the manager.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseInBookDetailManager.GetStateMessage(statusCode);
                            // entity.Id.ToString() requires a non-null Id. The audit text names
                            // the record by that Id, followed by the change text.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
      
     
        /// <summary>
        /// 删 SetDeleted
        /// 根据id 置 IsDeleted = 1 删除数据 
        /// 3.1.1 3.删除数据  【单表操作】
        /// 无用户提示，供后台调用
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主健</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timing frame for soft-deleting one row by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01" + "，Id（" + id + "）");
            // Holds the manager's count and is returned unchanged.
            int resu = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the audit entry is written before the delete
                    // runs, so it is recorded even when the delete then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // A single-row call with no transaction; the manager's return value is
                            // passed back as the affected-row count.
                            resu = tRoomUseInBookDetailManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
                    // Closes the audit connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resu;
        }
        /// <summary>
        /// 删 SetDeleted
        /// 根据parameter 置 IsDeleted = 1 删除数据 
        /// 3.2.1 根据条件  【单表操作】
        /// 无用户提示，供后台调用
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timing frame for soft-deleting by one caller-supplied condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value must not be null, since ToString is called on it here and again in
            // the audit text below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int resu = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the delete, naming the condition rather than any
                    // Ids.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Wraps the one pair in an array so it reaches the manager's
                            // condition-set call; the manager receives exactly one condition.
                            resu = tRoomUseInBookDetailManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resu;
        }
        /// <summary>
        /// 删 SetDeleted
        /// 根据parameters 置 IsDeleted = 1 删除数据 
        /// 3.2.2 根据多条件  【单表操作】
        /// 无用户提示，供后台调用
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件列表(若使用多条件，则Where条件之间为And关系。)</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timing frame for soft-deleting by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int resu = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry, carrying the rendered condition list, is written before the
                    // delete.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The list is passed straight through with no check here, so an empty
                            // list leaves the choice of rows entirely to the manager.
                            resu = tRoomUseInBookDetailManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resu;
        }
      

        /// <summary>
        /// 删 SetDeleted
        /// 根据Code 置 IsDeleted = 1 删除数据 
        /// 3.3.1 根据编号删除 【单表操作】
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">能定位到1条记录的记录编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timing frame for soft-deleting by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int resu = 0;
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
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Builds the single Code condition inline, without resolving an Id
                            // first; every row the manager matches on this code is affected.
                            resu = tRoomUseInBookDetailManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInBookDetailEntity.FieldCode, code) });
                            // The audit entry follows the delete, so unlike SetDeleted by Id, a
                            // failed delete leaves no audit entry here.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code + "");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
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
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resu;
        }
        #endregion

        #region 批量数据处理
        /// <summary>
        /// 增 Add
        /// 批量新增数据(批量操作通常不返回ID)
        /// 2.3.1 BatchAdd 批量新增数据  【事务提交】
        /// 每条数据保存后记录操作日志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">tRoomUseInBookDetail对象数组</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述信息</param> 
        /// <returns>最后新增记录的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseInBookDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing frame for the transactional batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");

            // Overwritten by each insert, so after the loop it holds only the last new key: three
            // entities return the third one's key. An empty array returns an empty string while
            // still reporting success.
            string ids = string.Empty;
            statusCode = string.Empty;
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
                            // All inserts share one transaction: if the third of five fails, the
                            // first two are rolled back as well.
                            businessDbHelper.BeginTransaction();

                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInBookDetailEntity entity in entities)
                            {
                                // entities must not be null, since foreach over a null array
                                // throws NullReferenceException, which the catch below then
                                // handles.
                                ids = tRoomUseInBookDetailManager.AddEntity(entity);
                                // Each audit entry carries the key just returned, because ids is
                                // read right after the assignment. These entries go to the
                                // user-center helper and are not rolled back with the inserts.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + ids + "）");
                            }

                            // Status is set only after every insert succeeded, just before the
                            // commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseInBookDetailManager.GetStateMessage(statusCode);
                            // Commits every insert of this call together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all inserts from this call before the exception is logged and
                            // rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ids;
        }
    
        /// <summary>
        /// 改 Update
        /// 2.4.1 BatchUpdate 根据id批量更新数据
        /// 每条数据更新后记录修改日志
        /// </summary> 
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">tRoomUseInBookDetail对象数组</param> 
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述信息</param>  
        /// <returns>影响的行数</returns>	
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseInBookDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing frame for the transactional batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");

            // Running total of rows changed across all entities.
            int result = 0;
            statusCode = string.Empty;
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
                            // One transaction covers the whole batch, so a failure on any entity
                            // undoes the updates already made to the earlier ones.
                            businessDbHelper.BeginTransaction();

                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInBookDetailEntity entity in entities)
                            {

                                // Change text for this entity is built before its write, matching
                                // the single Update method.
                                string strLog = tRoomUseInBookDetailManager.GetUpdateLog(entity);
                                // Adds each entity's count: two entities that each update one row
                                // return 2.
                                result += tRoomUseInBookDetailManager.UpdateEntity(entity);
                                // Each entity gets its own audit entry, keyed by its Id and
                                // written through the user-center helper outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strLog);
                            }
                            // Success status is set only after the last entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseInBookDetailManager.GetStateMessage(statusCode);
                            // Commits all entity updates together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every entity update from this call, then logs and
                            // rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
				finally
				{
					// Closes the audit connection.
					userCenterDbHelper.Close();
				}
            }
			BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    
        /// <summary>
        /// 删 SetDeleted
        /// 根据id 置 IsDeleted = 1 删除数据 
        /// 3.5.1 根据 Id 数组 批量删除数据  【事务提交】
        /// 无用户提示，供后台调用
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主健数组(示例格式：new string[] { pkID1, pkID2 } 数组内个数不定)</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timing frame for soft-deleting many rows by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ids must be non-null for string.Join while the log line is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int resu = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing all ids is written before the transaction starts, so
                    // it exists even when the delete is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is created, on the same
                            // helper, and covers only the single SetDeleted call.
                            businessDbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call inside the
                            // transaction, so the rows are marked together or the rollback below
                            // undoes them.
                            resu = tRoomUseInBookDetailManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the batch delete before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the audit connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resu;
        }

        /// <summary>
        /// 删 SetDeleted
        /// 根据codes 置 IsDeleted = 1 删除数据 
        /// 3.5.2 根据 编号数组 批量删除数据  【事务提交】
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">能定位到1条记录的记录编号数组(示例格式：new string[] { code1, code2 } 数组内个数不定)</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timing frame for soft-deleting many rows by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int resu = 0;
            // Filled by the code-to-Id lookup and reused for the delete and the audit text.
            string[] ids = null;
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
                            tRoomUseInBookDetailManager tRoomUseInBookDetailManager = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            // Codes are mapped to Ids before the transaction begins, and the
                            // delete then works on those Ids rather than on the codes.
                            ids = tRoomUseInBookDetailManager.GetProperties(tRoomUseInBookDetailEntity.FieldCode, codes, tRoomUseInBookDetailEntity.FieldId);
                            // The transaction covers only the delete, not the lookup above it.
                            businessDbHelper.BeginTransaction();
                            resu = tRoomUseInBookDetailManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // Logged only after the commit, so this entry lists Ids that were
                            // actually marked; the audit text shows the Ids, not the codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids) + "");
                        }
                        catch (Exception ex)
                        {
                            // Undoes the delete, then logs and rethrows.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the audit connection.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only after a committed delete, since every failure path rethrows.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resu;
        }
        #endregion
        #endregion
    }
}
