/*
 * Reads and writes the seat-type records of the one-card business system and exposes those
 * operations as a WCF service. The operations cover table reads, paged reads, single and multiple
 * field lookups, field updates, adds, updates, soft deletes and batch variants. The class also
 * derives from MarshalByRefObject, so it can be used by reference across application-domain
 * boundaries. Each data method runs the same pipeline: start a debug timer, write a text log line,
 * open a user-center database helper for audit and exception logging, then open a separate
 * business database helper. Nearly all methods then hand the work to a tPlaceSeatTypeManager bound
 * to the business helper, and every method closes both helpers and stops the timer. Calls share no
 * state beyond the service name and the two connection strings read when the instance is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;

using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
	/// 一卡通系统开座类型表
    /// 服务
	/// </summary>	
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tPlaceSeatTypeService : MarshalByRefObject, ItPlaceSeatTypeService, ItPlaceSeatTypeServiceAuto
    {
        /// <summary>
        /// Passed to BaseLogManager.Instance.Add as the service of every audit entry this class
        /// writes, and written into most text log lines; changing it changes what all of those
        /// entries record as their source.
        /// </summary>
        private string serviceName = "tPlaceSeatType";
        /// <summary>
        /// 用户中心数据库连接 
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务系统数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region public tPlaceSeatTypeService()构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public tPlaceSeatTypeService()
        {
        }
        #endregion

        #region 获取数据表 GetDataTable
        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取表 (条件：字段在某个范围内)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">传入数据范围</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns every row whose fieldName column holds one of values, ordered by the
            // sort-code column; unlike the other GetDataTable overloads, the caller cannot choose
            // the order here. The values are joined with commas only for the text log. A null
            // values array makes string.Join throw at this point, and a null userInfo fails on
            // RealName, both before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dt = new DataTable(tPlaceSeatTypeEntity.TableName);
            // The two helpers are nested: userCenterDB carries audit entries and exception logs,
            // and db carries the seat-type data. Both come from DbHelperFactory using configured
            // database types. Each is closed in its own finally block and then disposed by its
            // using statement, so a failure at any step still releases both.
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because both catch blocks below
                    // write their exception logs through this helper.
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so a read that later fails
                    // still leaves an access record in the user-center database.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // A new manager is built for each call and bound to this business
                            // helper and the calling user; no manager outlives the call.
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The sort-code column is passed as the fixed order, so two calls with
                            // the same values return rows in the same sequence.
                            dt = manager.GetDataTable(fieldName, values, tPlaceSeatTypeEntity.FieldSortCode);
                            // The returned table is renamed to the entity's table name so every
                            // overload hands back a table with the same name; WCF cannot serialize
                            // a DataTable whose name is not set.
                            dt.TableName = tPlaceSeatTypeEntity.TableName;
                        }
                        catch (Exception error)
                        {
                            // A business-database error is logged through the user-center helper,
                            // which is still open at this point, and rethrown. The outer catch
                            // then receives the same exception and logs it a second time.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, error);
                            throw error;
                        }
                        finally
                        {
                            // The business connection closes here, before the outer finally closes
                            // userCenterDB, so connections are released in the reverse order of
                            // opening.
                            db.Close();
                        }
                    }
                }
                catch (Exception error)
                {
                    // Catches failures of the user-center Open and of the audit write, as well as
                    // every exception rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, error);
                    throw error;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Reached only on success; when an exception propagates, EndDebug is not called for
            // this invocation and the debug timer is left unfinished.
            return dt;
        }
        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段 为空返回所有字段</param>
        /// <param name="whereSql">条件语句【不包含Where】</param>
        /// <param name="sort">排序语句【不包含Order By】</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns the selected columns of the rows matching a raw condition. selectField,
            // whereSql and sort are SQL fragments without their SELECT, WHERE and ORDER BY
            // keywords, and they are passed to the manager as strings without being inspected or
            // quoted here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column. For example, sort ""
            // becomes tPlaceSeatTypeEntity.FieldSortCode, while a single space is kept as given
            // because IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPlaceSeatTypeEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tPlaceSeatTypeEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Logged before the query, as in the other read methods, so the audit trail
                    // shows the attempt even when the condition fragment is rejected by the
                    // database.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The manager receives the fragments in the same order as this
                            // method's parameters; an empty selectField is handed on unchanged,
                            // and its documented meaning is to return all columns.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as the first overload, so clients can
                            // merge or serialize results from either overload alike.
                            dt.TableName = tPlaceSeatTypeEntity.TableName;
                        }
                        catch (Exception error)
                        {
                            // Logged and rethrown to the outer catch, which logs it again and then
                            // lets it reach the WCF caller.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, error);
                            throw error;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception error)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, error);
                    throw error;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The table returned has the entity's table name whatever name the manager gave it.
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询字段，为空时候返回所有字段</param>
        /// <param name="parameters">参数条件</param>
        /// <param name="sort">排序规则</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Filters by a list of column/value pairs instead of raw SQL.
            // ConvertUtil.ParametersToString renders the pairs only for the text log and has no
            // effect on the query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the raw-SQL overload: a null or empty sort becomes the sort-code
            // column before the manager is called.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPlaceSeatTypeEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tPlaceSeatTypeEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry precedes the query so the attempt is recorded even when a
                    // parameter names an unknown column.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's own parameter order, so any edit to this call must keep the
                            // arguments swapped.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed like the other overloads so all three return identically
                            // named tables.
                            dt.TableName = tPlaceSeatTypeEntity.TableName;
                        }
                        catch (Exception error)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, error);
                            throw error;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception error)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, error);
                    throw error;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 分页取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总数</param>
        /// <param name="sort">排序语句【不包含Order By】</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="selectField">返回字段 为空返回所有字段</param>
        /// <param name="whereSql">条件语句【不包含Where】</param>
        /// <param name="group">group</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns one page of rows and, through recordCount, the total number of matching
            // rows. Unlike the other reads, it bypasses the manager and calls DbLogic directly
            // with the table name and the Id column. sort is not defaulted here, so a null or
            // empty sort reaches DbLogic as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tPlaceSeatTypeEntity.TableName);
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before paging starts, so each page request adds
                    // one entry to the log.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The Id column is passed as the key field that DbLogic pages on.
                            // recordCount is assigned only by this call, and the compiler accepts
                            // that because every other path out of the method ends in a throw.
                            dt = DbLogic.GetDataTableByPage(db, out recordCount, tPlaceSeatTypeEntity.TableName, tPlaceSeatTypeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged result is renamed like the non-paged reads so that clients
                            // see one table name for this entity.
                            dt.TableName = tPlaceSeatTypeEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // The exception variable is named differently from the GetDataTable
                            // overloads, but handling is identical: log through the user-center
                            // helper, rethrow, and log again in the outer catch.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // recordCount has already been set by DbLogic by the time this line runs; the table
            // holds at most the rows of the requested page.
            return dt;
        }
        #endregion
        #endregion

        #region 取得实体 GetEntity
        #region public tPlaceSeatTypeEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">获取实体Id</param>
        /// <returns>实体</returns>
        public tPlaceSeatTypeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Loads a single entity by primary key through the manager. The result is whatever the
            // manager returns for that id, so any empty or missing-row result is decided by the
            // manager rather than by this method.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced only by the manager's result; on failure the method
            // throws instead of returning this value.
            tPlaceSeatTypeEntity entity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Recorded before the lookup, so an id that matches nothing still leaves an
                    // audit entry.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The id string is handed to the manager unchanged; this method does
                            // no trimming or format check on it.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The entity is returned only after both connections are closed, because the finally
            // blocks run before control reaches this line.
            return entity;
        }
        #endregion

        #region public tPlaceSeatTypeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码</param>
        /// <returns>实体</returns>
        public tPlaceSeatTypeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Works like GetEntity but selects the row by its code column through the manager's
            // GetEntityByCode.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tPlaceSeatTypeEntity entity = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit label here differs from the text log's method name; both still
                    // refer to this call.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The code is passed unchanged, so any case or whitespace difference
                            // is left to the manager and the database comparison.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's result; the method itself adds no fallback when no row
            // matches.
            return entity;
        }
        #endregion
        #endregion

        #region 取得实体属性
        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码</param>
        /// <returns>实体的Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Reads the Id column of the row whose code column equals code, using the manager's
            // single-pair GetProperty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // The target is the Id column; GetNameByCode is built the same way and differs only in
            // targeting the Name column.
            string targetField = tPlaceSeatTypeEntity.FieldId;
            // Starts empty and is replaced by the manager's value; on failure the method throws
            // instead of returning it.
            string property = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Written before the lookup, so every attempt is recorded, including ones for
                    // codes that match no row.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The condition is a single pair of code column and code, so the
                            // lookup matches on equality of that one column.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldCode, code), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's string for the Id column as is; the method does not convert or
            // validate it.
            return property;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码</param>
        /// <returns>实体的Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Reads the Name column of the row whose code column equals code; apart from the
            // target column, it follows GetIdByCode step for step.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Choosing the Name column is the only line that separates this method from
            // GetIdByCode.
            string targetField = tPlaceSeatTypeEntity.FieldName;
            string property = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // Same single-pair equality lookup on the code column as GetIdByCode,
                            // returning the Name column instead.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldCode, code), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>实体的Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Reads the Name column of the row whose Id equals Id. It is the primary-key
            // counterpart of GetNameByCode and shares its audit label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // The Name column is fixed here; GetProperty with an id lets the caller pick any
            // column instead.
            string columnName = tPlaceSeatTypeEntity.FieldName;
            string property = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The condition uses the Id column, so at most the row with that key
                            // supplies the name.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldId, Id), columnName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #endregion

        #region 取得实体字段值
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id（主键）</param>
        /// <param name="targetField">数据列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns the value of any column named by targetField for the row with the given
            // primary key; targetField goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // Builds the same Id-equality pair that GetNameById uses, with a
                            // caller-chosen column in place of the fixed Name column.
                            property = manager.GetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 取得对应参数的实体属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询参数</param>
        /// <param name="targetField">属性字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Looks up a column by one caller-supplied column/value pair.
            // parameter.Value.ToString() runs for the text log, so a null Value throws a
            // NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The pair is passed to the manager as received, so the caller chooses
                            // both the filter column and its value.
                            property = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 取得属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">查询字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Looks up a column using several column/value pairs; the rendered pairs appear only
            // in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string property = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The whole list goes to the manager in one call, and how the pairs
                            // combine into one condition is left to the manager.
                            property = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #endregion

        #region 设置实体字段值
        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 修改指定用户的属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">用户Id</param>
        /// <param name="parameters">参数集合</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Updates the columns listed in parameters on the row with the given Id and returns
            // the manager's count. No audit entry is written when the call starts; the single
            // entry comes only after a successful write and includes a change description.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager reports affected rows; on failure the method throws
            // instead of returning it.
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The change description is built before the write, while the row has
                            // not yet been changed by this call.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The manager applies every pair in parameters to the row with this
                            // id; no transaction is begun around the write.
                            returnValue = manager.SetProperty(id, parameters);
                            // Written after the write succeeds, so a failed update leaves only the
                            // exception log and no change entry.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the single id.
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 修改指定用户的属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">用户Id</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Resolves one Id from whereParameter, then updates that row exactly as SetProperty01
            // does.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // Only the single value returned here is updated, even if more rows
                            // satisfy whereParameter; a multi-row update needs SetProperty03
                            // instead.
                            string id = manager.GetProperty(whereParameter, tPlaceSeatTypeEntity.FieldId);
                            // Built from the resolved id before the write, matching the order used
                            // in SetProperty01.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates by the resolved id, not by the original condition, so the
                            // row changed is the one identified by that id.
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit entry records the resolved id instead of the original
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 修改指定用户的属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">用户Id</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Resolves every Id whose row matches whereParameters, then updates each row in turn
            // and returns the total count.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // All matching ids are read before any update starts, so an update
                            // that changes a filtered column does not change which rows are
                            // visited.
                            string[] ids = manager.GetProperties(whereParameters, tPlaceSeatTypeEntity.FieldId);
                            // No transaction is begun here, unlike SetProperty04, so updates
                            // already made before a failing id are not undone by this method.
                            foreach (string id in ids)
                            {
                                // One change description is built per id, before that id's write.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts are summed: three ids that each report one affected row
                                // give a return value of 3.
                                returnValue += manager.SetProperty(id, parameters);
                                // One audit entry is written per id, each after its own write.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 修改指定用户的属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="parameter">参数集合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Updates every row whose name column holds one of values with a single column/value
            // pair. The lookup and all writes run inside one business transaction.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so the id
                            // lookup and every update run inside it.
                            db.BeginTransaction();
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // Resolves the Id of every row whose name column is in values; an
                            // empty result leaves the loop body unrun and the method returns 0.
                            string[] ids = manager.GetProperties(name, values, tPlaceSeatTypeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The change description is taken before each write, using the
                                // single-pair overload.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Adds each row's count, as in SetProperty03.
                                returnValue += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, outside the
                                // business transaction, so a later rollback does not remove
                                // entries already written for earlier ids.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every id has been updated, making the batch
                            // all-or-nothing on the business database.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back before logging, so the business connection is released
                            // from the failed transaction before the exception leaves this block.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the summed count, which is set only when the transaction committed.
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 修改指定用户的属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">用户Id</param>
        /// <param name="values">字段值集合</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Like SetProperty04, but applies a list of pairs, and when name is "id" in any letter
            // case it treats values as the Ids themselves instead of looking them up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            db.BeginTransaction();
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            string[] ids = null;
                            // The comparison is on the lower-cased name. name "Code" with values
                            // {"A"} looks up the matching Ids, while name "ID" with values {5, 9}
                            // yields ids {"5", "9"} without querying. A null name throws here, and
                            // the catch rolls back.
                            if (name.ToLower() != "id")
                            {
                                // Resolves the Id of every row whose name column is in values,
                                // inside the open transaction.
                                ids = manager.GetProperties(name, values, tPlaceSeatTypeEntity.FieldId);
                            }
                            else
                            {
                                // Each value is converted with ToString; null entries stay null
                                // and are passed on as null ids.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Every id, whether looked up or given directly, goes through the same
                            // describe, update and audit steps.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Adds each row's count to the total, applying the whole pair list
                                // per id.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits once after the loop, so either all rows are updated or none
                            // are.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back any updates made so far in this call; audit entries
                            // already written through the user-center helper remain.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 对应批量设置的源Ids和列批量目标值。
        /// </summary>
        /// <param name="userInfo">用户信息</param> 
        /// <param name="ids">被改变列的源键值集合</param>
        /// <param name="updateField">需要变更的列</param>
        /// <param name="updateValues">需要写入的新值，需要对应新值个数与源键值的个数一致</param> 
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Writes updateValues[i] into updateField of the row with ids[i], pairing by position.
            // Both arrays are joined for the text log, so a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // A start entry is written before any validation, so a rejected batch still
                    // appears in the audit log.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The lengths are checked before the transaction begins. For example,
                            // ids {"a","b","c"} with updateValues {"x","y"} gives 3 against 2, so
                            // nothing is updated. The exception is logged here and again by both
                            // catch blocks.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                                throw exception;
                            }
                            db.BeginTransaction();
                            // index walks updateValues in step with the foreach over ids.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The same pair is built for the description and for the write.
                                // With ids {"a","b"} and values {"1","2"}, row a gets "1" and row
                                // b gets "2".
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Counts from each single-row write are summed into the return
                                // value.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // One audit entry per id, written outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index = index + 1;
                            }
                            // Commits after every pair is written, so a failure at any index
                            // undoes all earlier writes in this call.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the summed count, or throws if the lengths differed or a write failed.
            return returnValue;
        }

        /// <summary>
        /// 按编号对应批量设置的源Codes和列批量目标值。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">被改变列的对应的编号集合</param>
        /// <param name="updateField">需要变更的列</param>
        /// <param name="updateValues">需要写入的新值，需要对应新值个数与源键值的个数一致</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Pairs codes[i] with updateValues[i] as SetBatchProperties does, but matches rows by
            // code and checks no lengths. If updateValues is shorter, the indexer throws on the
            // first missing value and the transaction rolls back; extra values are ignored.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The transaction begins after the manager is created but before any
                            // write, so every code's update is covered.
                            db.BeginTransaction();
                            // index keeps updateValues aligned with the current code.
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // The update uses a where-pair on the code column directly,
                                // without resolving ids or building a change description, so every
                                // row sharing that code is updated by one call.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // With no change description available, the audit text records the
                                // code, the field and the new value instead.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index = index + 1;
                            }
                            // Commits only after all codes are processed.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        #endregion
        #endregion

        #region 取得多个实体字段值
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 取得属性值列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns the targetField value of every row whose fieldName column is in values; the
            // values are joined for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Starts as an empty array and is replaced by the manager's result; on failure the
            // method throws instead of returning it.
            string[] property = new string[] { };
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Logged before the lookup, like the other reads.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The manager performs the membership lookup; SetProperty04 and
                            // BatchSetDeleteByCodes use the same call shape to collect Ids.
                            property = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 取得属性值列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Returns the targetField values of every row matching a list of column/value pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] property = new string[] { };
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Recorded before the query runs, as in every read method of this class.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // Same list-of-pairs lookup that SetProperty03 uses to collect the Ids
                            // it updates.
                            property = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion
        #endregion

        #region 新增和更新
        #region public string Add(BaseUserInfo userInfo, tPlaceSeatTypeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>返回添加记录主键</returns>
        public string Add(BaseUserInfo userInfo, tPlaceSeatTypeEntity entity, out string statusCode, out string statusMessage)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Inserts the entity, returns the key the manager reports, and sets statusCode to
            // OKAdd together with the matching message. No transaction is begun, and the entity is
            // not validated before it reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string returnValue = string.Empty;
            // statusCode is preset, but statusMessage is assigned only after a successful insert;
            // the compiler allows this because every failure path throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The manager's return value is taken as the new record's key.
                            returnValue = manager.AddEntity(entity);
                            // The status is fixed to OKAdd once AddEntity returns without
                            // throwing; this method does not inspect returnValue itself.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is derived from the status code by the manager, so both
                            // out values stay consistent.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and carries the new key.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the new key; an empty string is never produced by this method itself,
            // because a failure throws instead.
            return returnValue;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tPlaceSeatTypeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tPlaceSeatTypeEntity entity, out string statusCode, out string statusMessage)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Updates the stored row from the entity's values, returns the manager's count, and
            // sets statusCode to OKUpdate with its message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try so it is in scope for the audit entry written after the
            // update.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The change description is built before the update, while the stored
                            // row still has its old values.
                            updateLog = manager.GetUpdateLog(entity);
                            // The manager decides which row to update from the entity; this method
                            // passes the entity whole.
                            returnValue = manager.UpdateEntity(entity);
                            // OKUpdate is set whenever UpdateEntity returns, including when it
                            // reports 0 affected rows.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry combines the entity's Id with the change description
                            // taken before the write.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion

        #region 设置删除标志
        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id（主键）</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Soft-deletes the row with the given Id through the manager's SetDeleted and returns
            // its count.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the change, so even a failed delete
                    // attempt is recorded with its Id.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // No transaction is begun; the manager's single call is the only
                            // business write here.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Soft-deletes the rows matching one column/value pair. parameter.Value.ToString()
            // runs for the text log, so a null Value throws here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The condition is repeated in the audit entry, which is written before the
                    // change.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The single pair is wrapped in a one-element array so it can use the
                            // manager's array overload.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Soft-deletes the rows matching a list of column/value pairs and returns the
            // manager's count.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The rendered pairs are stored in the audit entry, written before the change.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The list goes to the manager whole, without a transaction in this
                            // method.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据 Code 设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Soft-deletes by code. Unlike the other SetDeleted methods, it writes its audit entry
            // only after the manager succeeds.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // Builds a one-element pair array on the code column, so every row
                            // with that code is covered by the manager's call.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tPlaceSeatTypeEntity.FieldCode, code) });
                            // Written after success only; a failed delete leaves just the
                            // exception log.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
        #endregion

        #region 批量操作
        #region public string BatchAdd(BaseUserInfo userInfo, List<tPlaceSeatTypeEntity> entities)
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <returns>返回添加记录主键</returns> 
        public string BatchAdd(BaseUserInfo userInfo, tPlaceSeatTypeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Adds every entity inside one business transaction. Although it returns a single key,
            // a batch of several entities yields only the key of the last one, and an empty array
            // returns "" with status OKAdd.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The transaction is opened before the manager is created, so every
                            // insert belongs to it.
                            db.BeginTransaction();
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            foreach (tPlaceSeatTypeEntity entity in entities)
                            {
                                // returnValue is overwritten on each pass. Three entities produce
                                // three keys, but only the third is returned; the first two appear
                                // only in audit entries.
                                returnValue = manager.AddEntity(entity);
                                // Each insert gets its own audit entry outside the business
                                // transaction, so a rollback leaves entries for keys that no
                                // longer exist.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before the commit; if the commit throws, the
                            // caller receives the exception rather than these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits once for the whole batch, so a failing entity undoes every
                            // earlier insert in this call.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back all inserts of this call before logging and rethrowing.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, List<tPlaceSeatTypeEntity> entities)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tPlaceSeatTypeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Updates every entity inside one business transaction and returns the summed count
            // with status OKUpdate.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            // The transaction covers all updates, so the batch succeeds or fails
                            // as a unit on the business database.
                            db.BeginTransaction();
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            foreach (tPlaceSeatTypeEntity entity in entities)
                            {
                                // Each change description is built before its entity's write, as
                                // in Update.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts are summed: two entities reporting 1 and 0 give 1.
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set after the loop; an empty array reaches this line with
                            // returnValue 0 and still reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates together.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update made in this call; audit entries already written
                            // remain in the user-center database.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源主键数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Soft-deletes all given Ids in one manager call inside a transaction; the ids are
            // joined for both the text log and the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry lists every requested Id and is written before the change.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The transaction begins after the manager is created and wraps the
                            // one delete call.
                            db.BeginTransaction();
                            // All ids are handed over in a single array, so the manager performs
                            // the whole delete in one call.
                            returnValue = manager.SetDeleted(ids, false);
                            // Commits once the manager returns without throwing.
                            db.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back whatever the manager changed before the failure.
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }// end using
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }// end try-catch-finally
                finally
                {
                    userCenterDB.Close();
                }
            }// end using
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数据</param>
        /// <returns>影响行数</returns>    
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 服务开始调试。
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Soft-deletes by codes: it first resolves the Ids whose code is in codes, then
            // deletes them in one transaction.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the try but used only inside it, for the delete and the audit text.
            string[] Ids = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper db = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            db.Open(BusinessDbConnection);
                            tPlaceSeatTypeManager manager = new tPlaceSeatTypeManager(db, userInfo);
                            // The Id lookup runs before BeginTransaction, so it reads outside the
                            // transaction that later wraps the delete.
                            Ids = manager.GetProperties(tPlaceSeatTypeEntity.FieldCode, codes, tPlaceSeatTypeEntity.FieldId);
                            db.BeginTransaction();
                            // Only the resolved Ids are deleted; a code that matches no row adds
                            // nothing to the array.
                            returnValue = manager.SetDeleted(Ids, false);
                            // Commits before the audit write, so the entry that follows describes
                            // a delete already made permanent.
                            db.CommitTransaction();
                            // The audit entry lists the resolved Ids rather than the codes, and is
                            // written only after a successful commit.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", Ids));
                        }
                        catch (Exception exception)
                        {
                            db.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            db.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    userCenterDB.Close();
                }
            }
            // 服务结束调试。
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the resolved Ids, or throws if the lookup, delete or
            // commit failed.
            return returnValue;
        }
        #endregion
        #endregion
    }
}
