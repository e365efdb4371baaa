/*
 * Serves the tCheckLogRecord table to service callers. It offers list and paged queries, entity
 * and single-column lookups, column updates, delete-state changes and batch inserts and updates.
 * Every public method uses the same frame: it starts a debug timer, writes a text log line, then
 * opens a user-center connection that receives access and exception log rows. Inside that, a
 * separate business connection carries the real work, mostly through a tCheckLogRecordManager
 * built on it for the duration of the call. Failures are logged on the user-center connection and
 * rethrown, and both connections are closed in finally blocks. The debug timer is stopped only
 * when the call returns normally.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
//公共基础逻辑 
using DotNet.Business;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// The ServiceBehavior setting makes WCF put exception details into the faults it sends back,
    /// so the exceptions rethrown by every method reach remote callers with their messages.
    /// Deriving from MarshalByRefObject lets an instance also be used by reference across
    /// application-domain boundaries.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCheckLogRecordService : MarshalByRefObject, ItCheckLogRecordService, ItCheckLogRecordServiceAuto
    {
        /// <summary>
        /// 服务名称 
        /// </summary>
        private string serviceName = "tCheckLogRecord";
        /// <summary>
        /// Connection strings are read from BaseSystemInfo when the instance is constructed and
        /// kept in readonly fields. Assigning new values to BaseSystemInfo later does not change an
        /// instance that already exists. The user-center string is used only for logging; the
        /// business string reaches the table itself.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 实现接口：根据逗号分解的列值对(or形式)查询、检索用户表01
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="fieldName">查询条件列</param>
        /// <param name="values">列值数组（将或(or)连接列值查询）</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that must be handed back to EndDebug at the end of
            // the method. Every exception path rethrows before EndDebug is reached, so only calls
            // that finish normally are closed off by the timer.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line is built before any connection is opened. A null userInfo fails here
            // with a NullReferenceException, and a null values array fails in string.Join, so
            // neither reaches the database. The values are shown comma-joined inside "in ( )" to
            // mirror the alternative matching the query performs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This placeholder is always replaced by the manager's table when the query succeeds.
            // When the query fails, the exception is rethrown, so the placeholder itself is never
            // returned to the caller.
            DataTable dt = new DataTable(tCheckLogRecordEntity.TableName);
            // The user-center helper is opened first and kept open around the whole business step.
            // Both catch blocks and the access log write through it, so it must stay usable until
            // the business helper has been closed.
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // A failure to open the user-center connection goes straight to the outer
                    // catch, before any business connection is created.
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access row is written before the query runs, so a read request is
                    // recorded even when the query later fails. The label text identifies which
                    // overload was called.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second, independent helper for the business database. The table lives
                    // there, while logging stays on the user-center connection, so the two kinds
                    // of writes never share a connection or a transaction.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // A fresh manager is built for each call around the open business
                            // helper and the caller's user info, and it is discarded when the
                            // method returns.
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The ordering is fixed to the entity's sort-code field; callers of
                            // this overload cannot choose another sort. Each element of values is
                            // treated as an alternative for fieldName, so passing {"a","b"} asks
                            // for rows where fieldName equals either value.
                            dt = tCheckLogRecordManager.GetDataTable(fieldName, values, tCheckLogRecordEntity.FieldSortCode);
                            // The name is set again after the query so the returned table always
                            // carries the entity's table name, whatever the manager assigned. A
                            // DataTable without a TableName cannot be serialized, and this table
                            // has to cross the service boundary.
                            dt.TableName = tCheckLogRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The inner catch logs business-side failures through the user-center
                            // connection, which is still open at this point. It then rethrows, so
                            // the outer catch and the service caller also receive the exception.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on success and failure alike, before the using block
                            // disposes the helper. The business connection is therefore released
                            // before the user-center connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch receives failures from opening the user-center connection or
                    // writing the access row, and also every exception rethrown by the inner
                    // catch.
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, so exception logging is available
                    // for the whole time the business connection is in use.
                    userCenterDb.Close();
                }
            }

            // Reached only when no exception was thrown; the elapsed time is measured from the
            // value StartDebug returned.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 实现接口：根据关键字查询获取用户表(business.tCheckLogRecord)数据DT，满足注入条件：where关键字,返回列:selectField,排序:sort
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="selectField">查询条件：返回列</param>
        /// <param name="whereSql">查询条件：where关键字</param>
        /// <param name="sort">查询条件：排序</param>
        /// <returns>数据源--DataTable数据类型</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated into the log as given. Null values
            // simply appear as empty text, because string concatenation treats null as empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by the entity's sort-code field, so the result
            // always has a defined order. For example, a caller passing sort = "" gets the same
            // ordering as the fieldName/values overload.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tCheckLogRecordEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tCheckLogRecordEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // selectField and whereSql are passed through unchanged, including
                            // when they are null, so what a null column list or condition means is
                            // decided by the manager. whereSql is text, not a parameter list, so
                            // its content goes to the manager exactly as the caller wrote it.
                            dt = tCheckLogRecordManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: the returned
                            // table must carry a name to be serialized to the caller.
                            dt.TableName = tCheckLogRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 实现接口：传参查询data.用户表(tCheckLogRecord)信息表数据DT
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="parameters">参数(条件)</param>
        /// <param name="selectField">查询条件：返回列</param>
        /// <param name="sort">查询条件：排序</param>
        /// <returns>数据源--DataTable数据类型</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition pairs into readable text for the
            // log line only; the query itself receives the original list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The same fallback as the whereSql overload: an empty sort becomes the entity's
            // sort-code field before the query is issued.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tCheckLogRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tCheckLogRecordEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The manager takes selectField before the parameter list, which is
                            // the reverse of this service method's parameter order. Keep that in
                            // mind when changing either signature.
                            dt = tCheckLogRecordManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tCheckLogRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 实现接口：查询有关键字条件返回分页取DataTable
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="recordCount">out总记录</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码PageIndex</param>
        /// <param name="pageSize">每页行数PageSize</param>
        /// <param name="selectField">指定获取的数据列，如果指定为空，获取全部列*</param>
        /// <param name="whereSql">where语句, 条件语句(不含where)。如：Department_Id=@Department_Id</param>
        /// <param name="group">分组</param>
        /// <returns>数据源--DataTable数据类型</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the log; pageSize and group are not, so log lines for
            // different page sizes look alike.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex.ToString());
            DataTable dt = new DataTable(tCheckLogRecordEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly, naming the
                            // table and its Id field explicitly. Unlike the other list methods, no
                            // default sort is applied here, so a null or empty sort reaches
                            // DbLogic unchanged. recordCount is assigned only by this call; a
                            // method with an out parameter cannot return normally without it, and
                            // every failure path here rethrows.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tCheckLogRecordEntity.TableName, tCheckLogRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the paged table carries the entity's table name like the
                            // other list results.
                            dt.TableName = tCheckLogRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #endregion

        #region GetEntity

        #region public tCheckLogRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 实现接口：根据关键字加载用户表(tCheckLogRecord)信息表实体
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="id">实体主键id</param>
        /// <returns>实体--tCheckLogRecordEntity数据类型</returns>
        public tCheckLogRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is assigned whatever the manager returns for this Id. The method
            // does not check for a missing row, so the manager's result for an unknown Id,
            // whatever it is, is passed straight back.
            tCheckLogRecordEntity entity = null;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Access row written before the lookup, so every request for an entity is
                    // recorded even when the lookup fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Looks the row up by its primary key through the manager, using the
                            // id string exactly as the caller sent it.
                            entity = tCheckLogRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Returned after the timer has been stopped; both connections are already closed, so
            // the entity is detached from any connection.
            return entity;
        }
        #endregion

        #region public tCheckLogRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 实现接口：根据编码加载用户表(tCheckLogRecord)信息表实体
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="code">编号Code</param>
        /// <returns>实体--tCheckLogRecordEntity数据类型</returns>
        public tCheckLogRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tCheckLogRecordEntity entity = null;

            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Access row written before the business connection is opened, under its own
                    // label for lookups by code.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The lookup goes by the Code column instead of the key. If several
                            // rows share a code, which one is returned is decided by the manager.
                            entity = tCheckLogRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return entity;
        }
        #endregion



        #endregion

        #region GetProperty

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 实现接口：根据编码获取用户表(tCheckLogRecord)数据的Id字段值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="code">编码(Code)</param>
        /// <returns>字符串</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Assigned only inside the inner try. Every path that leaves the try without assigning
            // it throws, so the compiler-enforced definite assignment holds at the return.
            string property;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Builds a single Code = code condition and asks for the Id column of
                            // the matching row, returned as a string. This is the reverse of
                            // GetNameById and the basis for methods that resolve codes to Ids.
                            property = tCheckLogRecordManager.GetProperty(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldCode, code), tCheckLogRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 实现接口：根据编码获取用户表(tCheckLogRecord)数据的Name字段值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="code">编码(Code)</param>
        /// <returns>字符串</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string property;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Access row written before the lookup; the label text is stored as it stands.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Same Code = code condition as GetIdByCode, but the Name column is
                            // read instead of the Id column.
                            property = tCheckLogRecordManager.GetProperty(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldCode, code), tCheckLogRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 实现接口：根据编码获取用户表(tCheckLogRecord)数据的Name字段值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="Id">Id</param>
        /// <returns>字符串</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string property;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The condition is built on the Id column, so this reads the Name of
                            // the row with the given primary key.
                            property = tCheckLogRecordManager.GetProperty(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldId, Id), tCheckLogRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 实现接口：获取某行某列数值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>字符串返回值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The requested column name is logged together with the Id, so the log shows which
            // column was read from which row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // targetField is any column name supplied by the caller and is passed
                            // to the manager unchanged; only the condition column is fixed to Id
                            // here.
                            property = tCheckLogRecordManager.GetProperty(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 实现接口：根据某列的某值查询，返回制定列的值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">查询返回列</param>
        /// <returns>单值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while building the log text. A pair with a null
            // Value therefore throws a NullReferenceException before any connection is opened, so
            // callers must always supply a value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The caller's condition pair is handed over unchanged; only one
                            // column can be constrained through this overload.
                            property = tCheckLogRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 实现接口：根据某列的某值查询，返回制定列的值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">查询返回列</param>
        /// <returns>单值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log; the query receives the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Several conditions are passed as one list; how they are combined
                            // into the query is decided by the manager.
                            property = tCheckLogRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return property;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 实现接口：设置某行的若干列值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="id">行Id</param>
        /// <param name="parameters">列名及值对</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 until the manager reports the affected row count; it is only returned when
            // the update succeeded.
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no access row is written on entry; the only log row
                    // for this update is written after it succeeds.
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The change description is taken before the update runs, while the
                            // row still holds its previous values. SetProperty must stay after
                            // this call so the log reflects the state being replaced.
                            string updtateLog = tCheckLogRecordManager.GetUpdateLog(id, parameters);
                            // Returns the number of rows the manager reports as updated for this
                            // Id.
                            rev = tCheckLogRecordManager.SetProperty(id, parameters);
                            // Written only after the update succeeds, and it carries the change
                            // description. A failed update leaves only the exception log row
                            // behind.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updtateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 实现接口：设置符合指定条件的行
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition pair and the update list are rendered for the log before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The condition is resolved to one Id string first. The change
                            // description, the update and the log row then all target that Id
                            // alone, so rows that match the condition but have other Ids are left
                            // untouched.
                            string id = tCheckLogRecordManager.GetProperty(whereParameter, tCheckLogRecordEntity.FieldId);
                            // The change description is computed before the update for the same
                            // reason as in the Id overload: it has to see the values being
                            // replaced.
                            string updtateLog = tCheckLogRecordManager.GetUpdateLog(id, parameters);
                            rev = tCheckLogRecordManager.SetProperty(id, parameters);
                            // The log records the resolved Id, not the original condition, so the
                            // changed row can be identified afterwards.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updtateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }
        /// <summary>
        /// 实现接口：设置符合指定条件的行
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Every Id matching the conditions is collected before any row is
                            // changed. The loop then describes, updates and logs each Id in turn,
                            // and rev adds up the counts. For example, three matching Ids that
                            // each report one row give rev = 3; no matching Ids leave rev at 0.
                            string[] ids = tCheckLogRecordManager.GetProperties(whereParameters, tCheckLogRecordEntity.FieldId);
                            // No transaction is opened in this overload, unlike the name/values
                            // overloads that follow. If an update throws partway through, the loop
                            // stops there and the remaining Ids are not processed.
                            foreach (string id in ids)
                            {
                                string updtateLog = tCheckLogRecordManager.GetUpdateLog(id, parameters);
                                rev += tCheckLogRecordManager.SetProperty(id, parameters);
                                // One log row per Id, each with its own change description,
                                // written right after that Id's update.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updtateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;

        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 实现接口：查询关键字在有效性内的内容
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is comma-joined for the log. A null values array throws in string.Join here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run inside it. Commit or rollback then treats the batch as
                            // one unit on the business connection. The log rows written in the
                            // loop go through the user-center connection and are not part of this
                            // transaction.
                            dbHelper.BeginTransaction();
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Finds the Id of every row whose name column equals one of the
                            // values. Only the Ids found here are updated, so values that match no
                            // row change nothing.
                            string[] ids = tCheckLogRecordManager.GetProperties(name, values, tCheckLogRecordEntity.FieldId);

                            foreach (string id in ids)
                            {
                                string updtateLog = tCheckLogRecordManager.GetUpdateLog(id, parameter);
                                // The single-pair update overload is used, so each row gets
                                // exactly one column set; rev adds up the counts the manager
                                // reports.
                                rev += tCheckLogRecordManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updtateLog);
                            }
                            // Commit is reached only after every Id has been updated and logged.
                            // Until then, the changes are pending in the transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback undoes the updates already made for earlier Ids before the
                            // exception is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：查询关键字在有效性内的内容
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值数组</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            string[] ids = null;
                            // The column name is compared case-insensitively with the literal
                            // "id", so "Id" or "ID" skip the lookup and treat values themselves as
                            // the target Ids. Any other column is resolved to Ids through
                            // GetProperties. A null name throws here, inside the transaction's
                            // try, which leads to a rollback.
                            if (name.ToLower() != "id")
                                ids = tCheckLogRecordManager.GetProperties(name, values, tCheckLogRecordEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every Id is described, updated and logged in turn inside the
                            // transaction, and rev adds up the counts each update reports.
                            foreach (string id in ids)
                            {
                                string updtateLog = tCheckLogRecordManager.GetUpdateLog(id, parameters);
                                rev += tCheckLogRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updtateLog);
                            }
                            // One commit for the whole set; an exception in any iteration goes to
                            // the catch below and rolls back every update made so far.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 实现接口：批量修改指定列的值
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="ids">记录集</param>
        /// <param name="updateField">修改的列名</param>
        /// <param name="updateValues">记录和修改值是一一对应的,比如：ids:1,2,3,4,5和updates:100,200,300,400,500是对应的（1:100, 2:200, 3:300, 4:400, 5:500）</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are comma-joined for the log, so a null ids or updateValues array throws
            // here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // An access row marks the start of the batch; each updated row gets its own
                    // log row later in the loop.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The arrays must have equal length because values are matched to Ids
                            // by position. For example, ids {"1","2","3"} with updateValues
                            // {"100","200"} fail here before any row is touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed, so
                            // all per-row updates commit or roll back together.
                            dbHelper.BeginTransaction();
                            // i advances in step with the foreach, so the nth Id receives the nth
                            // value. For example, ids {"1","2"} with updateValues {"100","200"}
                            // set updateField to "100" on row 1 and "200" on row 2.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description for this one column is taken before the
                                // update, so the log shows the value being replaced.
                                string updtateLog = tCheckLogRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Every value is passed to the manager as a string, whatever the
                                // column's type; rev adds up the rows each call reports.
                                rev += tCheckLogRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updtateLog);
                                i++;
                            }
                            // Commit follows the last row; a failure on any row goes to the catch,
                            // which rolls the whole batch back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 实现接口：根据对象编码批量修改对象的指定字段数据
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="codes">对象编码数组</param>
        /// <param name="updateField">需要更新的对象数据字段</param>
        /// <param name="updateValues">需要更新的对象数据值数组</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues are comma-joined for the log, so a null array throws here
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The transaction begins before the loop. No length check is made
                            // here: when updateValues is shorter than codes, indexing throws
                            // IndexOutOfRangeException and the catch rolls back; values beyond the
                            // number of codes are ignored.
                            dbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Rows are addressed through a Code = code condition handed
                                // straight to the manager, with no separate Id lookup and no
                                // change description. The manager applies the condition and
                                // reports the affected count, which rev adds up.
                                rev += tCheckLogRecordManager.SetProperty(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The log row records the code, the column and the new value only;
                                // the previous value is not captured by this method.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // A single commit covers every code; the log rows already written on
                            // the user-center connection are not part of this transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 实现接口：获取数组集
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件列值数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>数组(伪列模式)</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition values are shown comma-joined in the log; a null values array throws
            // in string.Join before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] entitys;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Access row written before the lookup, under the label for this overload.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Collects the targetField value of every row whose fieldName equals
                            // one of values, returned as a string array. Other methods here use
                            // this same manager call to turn codes or column values into Ids.
                            entitys =
                                tCheckLogRecordManager.GetProperties(fieldName, values,
                                    targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entitys;
        }
        /// <summary>
        /// 实现接口：获取列值数组，支持子查询
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>返回数组(行转列)</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the log only; the manager receives the list
            // itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] entitys;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Collects the targetField value of every row matching the condition
                            // list, returned as a string array. SetProperty03 uses the same call
                            // to gather the Ids it updates.
                            entitys =
                                tCheckLogRecordManager.GetProperties(whereParameters,
                                    targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entitys;

        }
        #endregion

        #endregion

        #region Entity

        #region public string Add(BaseUserInfo userInfo, tCheckLogRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 实现接口：新增用户表(tCheckLogRecord)服务
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="entity">实体</param>
        public string Add(BaseUserInfo userInfo, tCheckLogRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and becomes whatever AddEntity returns. The same value is written into
            // the log as the new row's Id and returned to the caller.
            String rev = String.Empty;
            // statusCode is preset and statusMessage is assigned only inside the try. This
            // satisfies the out-parameter rules, because every path that skips the assignments
            // throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // A single insert with no explicit transaction; the manager builds and
                            // runs it on the business connection.
                            rev = tCheckLogRecordManager.AddEntity(entity);
                            // The status code is the name of the OKAdd enum member, and
                            // GetStateMessage turns it into the message text returned to the
                            // caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tCheckLogRecordManager.GetStateMessage(statusCode);
                            // Written only after the insert succeeds, and it includes the value
                            // AddEntity returned.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + rev + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        #endregion
        /// <summary>
        /// 实现接口：修改用户表(tCheckLogRecord)服务
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="entity">实体</param>
        public int Update(BaseUserInfo userInfo, tCheckLogRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int rev = 0;
            statusCode = string.Empty;
            // Holds the change description; it is filled before the update so it reflects the
            // stored values being replaced.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            //日志记录
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // GetUpdateLog must run before UpdateEntity so the description is
                            // built while the stored row still has its previous values.
                            updateLog = tCheckLogRecordManager.GetUpdateLog(entity);
                            // Returns the count the manager reports for updating this entity; the
                            // value is not checked here, so 0 is passed back to the caller as it
                            // is.
                            rev = tCheckLogRecordManager.UpdateEntity(entity);
                            // The status code is the name of the OKUpdate enum member, set only
                            // after UpdateEntity has returned without throwing.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tCheckLogRecordManager.GetStateMessage(statusCode);
                            // The log row combines the entity's Id with the change description.
                            // entity.Id is used here, so a null entity would already have failed
                            // in GetUpdateLog.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：置删除状态(用户表tCheckLogRecord信息表)
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="id">主键Id</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access row, including the Id, is written before the change runs, so a
                    // delete request is recorded even when the change fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // Passes false as the second argument; the list and Id-array overloads
                            // of the manager used elsewhere in this class pass the same value.
                            rev = tCheckLogRecordManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：置删除状态(用户表tCheckLogRecord信息表)
        /// 条件：比如主键Id除了1、2外都设置删除状态为已删除(Id,not in,1,2)
        /// Syntax:parameter.Key:列名[字符串]，比如：Id，("="：等号，"mulit_not_in"：反向多行，"mulit_in"：正向多行
        /// 多个参数请调用另外的SetState()方法
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="parameter">将要删除的参数值</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated for the log text, so a null Value throws a
            // NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The condition is logged before the change runs, under its own label.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // array overload handles it. Unlike the Id and list overloads, no
                            // false flag is passed here.
                            rev = tCheckLogRecordManager.SetDeleted(new[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：置删除状态(用户表tCheckLogRecord信息表)
        /// Syntax:parameter.Key:列名[字符串]，比如：Id，("="：等号，"mulit_not_in"：反向多行，"mulit_in"：正向多行
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="parameters">列名及列值(支持"="等号和"mulit_in"：多行，"mulit_not_in"：反向多行)，比如设置Id除了1、2号外都已删除，那么写法：1,2 为 mulit_not_in</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The rendered condition list is logged before the change runs.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The whole condition list goes to the manager in one call, with the
                            // same false flag as the Id overload.
                            rev = tCheckLogRecordManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：按编号置删除状态(用户表tCheckLogRecord信息表)
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="code">编号</param>
        /// <returns>int</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // A one-element Code = code condition array goes to the same manager
                            // overload that SetDeleted with a single pair uses.
                            rev =
                                tCheckLogRecordManager.SetDeleted(
                                    new[]
                                    { new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldCode, code) });
                            // Logged only after the change succeeds, unlike the Id and condition
                            // overloads, which log before running.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：多用户表信息表批量新增
        /// 注意：编辑页面也使用本方法的，指定实体Id为Guid.Empty（新增成功返回值为唯一自增列值，编辑只返回编辑行的主键Id值，如果返回空或者抛出异常说明操作失败）
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="entities">批量实体模型</param>
        public string BatchAdd(BaseUserInfo userInfo, tCheckLogRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on every iteration, so the method returns the value from the last
            // AddEntity. For example, three entities whose inserts return "11", "12" and "13" give
            // "13". An empty entities array leaves it String.Empty, while the status code is still
            // set to OKAdd and the commit still runs.
            String rev = String.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction spans every insert, so a failure on any entity rolls
                            // back the ones inserted before it. The per-entity log rows go through
                            // the user-center connection and stay outside this transaction.
                            dbHelper.BeginTransaction();

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            foreach (tCheckLogRecordEntity t in entities)
                            {
                                rev = tCheckLogRecordManager.AddEntity(t);
                                // One log row per inserted entity, carrying the value AddEntity
                                // returned for it.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + rev + "）");
                            }
                            // The status code and message are set before the commit. If the commit
                            // throws, the catch rolls back and rethrows, and these values never
                            // reach the caller.
                            statusCode = (StatusCode.OKAdd).ToString();
                            statusMessage = tCheckLogRecordManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return rev;
        }
        /// <summary>
        /// 实现接口：批量修改(用户表tCheckLogRecord信息表)
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="entities">实体模型数组</param>
        /// <returns>int</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCheckLogRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int rev = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();

                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            foreach (tCheckLogRecordEntity t in entities)
                            {
                                // The change description for each entity is taken before its
                                // update, so it reflects that row's stored values at that moment.
                                string updateLog = tCheckLogRecordManager.GetUpdateLog(t);
                                // rev adds up the counts each update reports. For example, two
                                // entities that each report one row give 2; an empty array leaves
                                // 0 and still commits.
                                rev += tCheckLogRecordManager.UpdateEntity(t);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + t.Id + "，" + updateLog);
                            }
                            statusCode = (StatusCode.OKUpdate).ToString();
                            statusMessage = tCheckLogRecordManager.GetStateMessage(statusCode);
                            // Commit follows the last update; any failure in the loop rolls back
                            // every entity updated so far.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：批量设置删除状态(用户表tCheckLogRecord信息表)
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="ids">多个主键Id</param>
        /// <returns>int</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int rev = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The full Id list is logged before the change runs, so the request is
                    // recorded even when it fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The transaction wraps the single array call, so the manager's work
                            // for all the Ids commits or rolls back together.
                            dbHelper.BeginTransaction();
                            // All Ids go to the manager in one call, with the same false flag as
                            // the single-Id overload.
                            rev = tCheckLogRecordManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return rev;
        }
        /// <summary>
        /// 实现接口：批量按编号删除(用户表tCheckLogRecord信息表)
        /// </summary>
        /// <param name="userInfo">调用者权限</param>
        /// <param name="codes">编号</param>
        /// <returns>int</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int rev = 0;
            // Declared outside the try so the array is still in scope when the log row is written
            // after the commit.
            string[] ids = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tCheckLogRecordManager tCheckLogRecordManager = new tCheckLogRecordManager(dbHelper, userInfo);
                            // The codes are resolved to Ids before the transaction begins. The
                            // delete and its log row then work with those Ids, not with the codes.
                            ids = tCheckLogRecordManager.GetProperties(tCheckLogRecordEntity.FieldCode, codes,
                                tCheckLogRecordEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The resolved Id array is handed to the same manager call that
                            // BatchSetDelete uses, so both paths change rows the same way once the
                            // Ids are known.
                            rev = tCheckLogRecordManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written only after the commit succeeds, and it lists the resolved
                            // Ids rather than the codes the caller passed.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The returned count is the one the manager reported for the single SetDeleted call
            // over all resolved Ids.
            return rev;
        }
        #endregion

    }
}
