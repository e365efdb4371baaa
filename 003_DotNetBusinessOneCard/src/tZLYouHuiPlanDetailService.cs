/*
 * Serves tZLYouHuiPlanDetail records to WCF clients, with exception details included in faults, by
 * wrapping calls to tZLYouHuiPlanDetailManager and DbLogic in one fixed routine. Each service
 * method starts a debug timer and writes a text log line. It then opens a user-center helper, used
 * only for operation and exception logs, and a business helper, on which it builds a fresh manager
 * to do the read or write. Both helpers are closed in finally blocks, inner one first, and
 * failures are logged and rethrown rather than returned. Several multi-row writes run in a
 * business-database transaction; instance state is just two read-only connection strings and a log
 * tag.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tZLYouHuiPlanDetail
    /// tZLYouHuiPlanDetail
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tZLYouHuiPlanDetailService : MarshalByRefObject, ItZLYouHuiPlanDetailService, ItZLYouHuiPlanDetailServiceAuto
    {
        /// <summary>
        /// Copied from BaseSystemInfo when the instance is built and never reassigned. Every method
        /// opens its user-center helper with this string, and that connection carries only
        /// BaseLogManager access records and BaseExceptionManager exception records, never
        /// tZLYouHuiPlanDetail rows. If BaseSystemInfo is changed after construction, this instance
        /// keeps the value it read at creation.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;    // 连接字符串 基础平台数据库(UserCenter)
        /// <summary>
        /// Connection string for the database that holds the tZLYouHuiPlanDetail table. Every data
        /// read and write in this class goes through a helper opened with it, and the transactions
        /// begun in the batch methods are begun on that helper only, not on the user-center one.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;    // 连接字符串  业务数据库
        /// <summary>
        /// Tag passed as the service argument to every BaseLogManager.Instance.Add call and
        /// embedded in most LogUtil text lines, so log entries written by this class can be
        /// filtered from those of other services sharing the same log store.
        /// </summary>
        private string serviceName = "tZLYouHuiPlanDetail";
        #region tZLYouHuiPlanDetailService()
        /// <summary>
        /// tZLYouHuiPlanDetailService
        /// </summary>
        public tZLYouHuiPlanDetailService()
        {
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <returns>表格</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns every column of the rows whose fieldName value is one of values, ordered by
            // FieldSortCode. StartDebug hands back a start value that is given to EndDebug at the
            // end; because every catch below rethrows, EndDebug and the return are reached only
            // when the whole call succeeds, so failed calls record no end time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Runs before any connection is opened and outside every try block, so a null userInfo
            // or a null values array fails right here and is never passed to BaseExceptionManager.
            // Example: fieldName "Code" with values {"A","B"} logs the condition as "Code in
            // (A,B)"; an empty array logs "Code in ()".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder named after the entity table. On success it is always replaced by the
            // manager's table, and on failure the method rethrows, so this instance is never what
            // a caller receives.
            DataTable dataTable = new DataTable(tZLYouHuiPlanDetailEntity.TableName);
            // The using block disposes the user-center helper even if its finally block or the
            // rethrow leaves the scope early; the explicit Close in finally runs before that
            // disposal.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first because both the access log just
                    // below and every exception log in the catch handlers are written through it;
                    // if this Open throws, the outer catch still passes this same helper to
                    // LogException.
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // The access record is written before the business database is touched, so a
                    // row appears in the operation log even when the query that follows fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // Nested inside the user-center scope so that the business helper is closed
                    // before the user-center helper, which must stay open while the inner catch
                    // logs a failure through it.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A new manager is built per call and bound to this open helper and to
                            // userInfo; it is not shared across calls, so nothing carries over
                            // from one request to the next.
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            dataTable = tZLYouHuiPlanDetailManager.GetDataTable(fieldName, values, tZLYouHuiPlanDetailEntity.FieldSortCode);
                            // The name is set again after the query so the returned table always
                            // carries the entity table name; DataTable serialization over WCF
                            // needs a non-empty TableName, and callers can rely on this name
                            // whatever the manager set.
                            dataTable.TableName = tZLYouHuiPlanDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged through the user-center helper, which is still open at this
                            // point. The rethrown exception then reaches the outer catch, which
                            // logs it once more, so a failure in the business block leaves two
                            // exception records.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released before control returns to the outer try or its catch.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection, writing the access
                    // log, or anything rethrown from the business block, records them, and
                    // rethrows so the WCF caller receives a fault.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, because it is the connection every
                    // log write in this method depends on.
                    dbHelperUserCenter.Close();
                }
            }
            // Reached only after both connections are closed without error; the elapsed time
            // therefore covers connection setup, logging and the query together.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>表格</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same routine as the first overload, but the caller supplies the column list, a raw
            // where clause and the sort text, and these are passed to the manager unchanged. Null
            // selectField, whereSql or sort are printed as empty text by the concatenation in the
            // log line, so only a null userInfo fails before the try.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column. Example: sort ""
            // becomes FieldSortCode, while sort "Name DESC" is passed through as given.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tZLYouHuiPlanDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tZLYouHuiPlanDetailEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // whereSql reaches the manager as text, so its syntax must match the
                            // business database type chosen by BaseSystemInfo.BusinessDbType.
                            dataTable = tZLYouHuiPlanDetailManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tZLYouHuiPlanDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        /// <returns>表格</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Like the previous overload, except the filter is a list of column/value pairs rather
            // than SQL text, and ConvertUtil.ParametersToString renders it for the text log. The
            // public order is parameters, selectField, sort.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as the where-clause overload: an empty or null sort becomes
            // FieldSortCode before the query runs.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tZLYouHuiPlanDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tZLYouHuiPlanDetailEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // The manager overload takes selectField first and parameters second,
                            // the reverse of this method's own signature, so the arguments are
                            // reordered here.
                            dataTable = tZLYouHuiPlanDetailManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tZLYouHuiPlanDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
		/// 取分页数据表01
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="recordCount">返回记录总数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">第几页</param>
		/// <param name="pageSize">每页记录数</param>
		/// <returns>表格</returns>
		public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort,
            int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Pages through the table with DbLogic.GetDataTableByPage rather than the manager,
            // passing the entity's table name and FieldId as the key column. Unlike the two
            // overloads above, sort is passed exactly as given, with no FieldSortCode default. The
            // log line records pageIndex but not pageSize.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tZLYouHuiPlanDetailEntity.TableName);
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // recordCount is written by DbLogic through the out argument; on an
                            // exception the method rethrows and never returns, so no value needs
                            // assigning on that path. How pageIndex and pageSize are counted is
                            // decided inside DbLogic.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tZLYouHuiPlanDetailEntity.TableName, tZLYouHuiPlanDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tZLYouHuiPlanDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #endregion
        #region public tZLYouHuiPlanDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
		/// 取实体01
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">实体主键</param>
		/// <returns>静态数据实体</returns>
        public tZLYouHuiPlanDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one record by primary key through the manager. entity starts as null and ends
            // as whatever tZLYouHuiPlanDetailManager.GetEntity(id) returns; this method adds no
            // check of its own for a missing row.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tZLYouHuiPlanDetailEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // The id string is passed unchanged; any parsing or matching of the
                            // key is done by the manager.
                            entity = tZLYouHuiPlanDetailManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion

		#region public tZLYouHuiPlanDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 按编号取实体
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
		public tZLYouHuiPlanDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one record by its FieldCode value. The routine matches GetEntity, including
            // the null start value, and the result is exactly what the manager's GetEntityByCode
            // returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tZLYouHuiPlanDetailEntity entity = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            entity = tZLYouHuiPlanDetailManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        #endregion


		#region public string GetIdByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 根据 “编号” 获取本记录主键Id
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>主键Id</returns>
		public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up the primary key of the record whose FieldCode equals code. result has no
            // initial value; the compiler accepts this because every path that skips the
            // assignment ends in a throw.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // A single equality pair, FieldCode = code, selects the row and
                            // FieldId names the column whose value is returned as a string.
                            result = tZLYouHuiPlanDetailManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanDetailEntity.FieldCode, code), tZLYouHuiPlanDetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion



		#region public string GetNameByCode(BaseUserInfo userInfo, string code)
		/// <summary>
		/// 根据 “编号” 获取本记录名称
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="code">编号</param>
		/// <returns>记录名称</returns>
		public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the FieldName value of the record whose FieldCode equals code, using the
            // same single-pair GetProperty lookup as GetIdByCode with a different target column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // The condition column is FieldCode and the returned column is
                            // FieldName; changing either field constant changes which column is
                            // matched or read.
                            result = tZLYouHuiPlanDetailManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanDetailEntity.FieldCode, code), tZLYouHuiPlanDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
		/// 根据 “主键Id” 获取本记录名称
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="Id">主键Id</param>
		/// <returns>记录名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Returns the FieldName value for a record identified by primary key; the match is
            // FieldId = Id, built as one KeyValuePair and passed to the manager's GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            result = tZLYouHuiPlanDetailManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanDetailEntity.FieldId, Id), tZLYouHuiPlanDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
		/// 获取属性01
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="id">数据表Id</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General single-value read by primary key: any column named in targetField is
            // returned as a string. The three By-Code and By-Id lookups above are this same call
            // with fixed condition and target columns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // targetField goes to the manager as given, so it must be a column
                            // name that exists in the entity table.
                            result = tZLYouHuiPlanDetailManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
		/// 获取属性02
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameter">条件</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column value for the row matched by a single column/value pair.
            // KeyValuePair is a struct, so parameter itself is never null, but its Value is
            // dereferenced in the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs outside the try, so a pair with a null Value throws
            // here before any connection is opened and without an exception record.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            result = tZLYouHuiPlanDetailManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
		/// 获取属性03
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="parameters">条件数组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column value for the row matched by several column/value pairs, which are
            // handed to the manager as a list; the text log renders them with
            // ConvertUtil.ParametersToString.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            result = tZLYouHuiPlanDetailManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates columns of one record by primary key. Unlike the read methods, no access
            // record is written at the start; the only operation record is written after the
            // update and contains a description of the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Built before SetProperty runs, so whatever GetUpdateLog reads from
                            // the table reflects the row as it stands before this write.
                            string updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(id, parameters);
                            // result is the value returned by the manager's SetProperty for this
                            // single id; no transaction is opened for it.
                            result = tZLYouHuiPlanDetailManager.SetProperty(id, parameters);
                            // Written only after the update returns; if SetProperty throws, no
                            // operation record is added and only the exception records from the
                            // catch handlers remain.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog
                            );
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the record matched by one column/value pair, but only after turning that
            // pair into a single primary key with GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // GetProperty returns one id, so only that single record is updated
                            // here even if the condition matches more than one row; SetProperty03
                            // below is the overload that updates every match.
                            string id = tZLYouHuiPlanDetailManager.GetProperty(whereParameter, tZLYouHuiPlanDetailEntity.FieldId);
                            // The update log is taken against the resolved id before the write, in
                            // the same order as SetProperty01.
                            string updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(id, parameters);
                            // Updated by primary key rather than by the original condition, so the
                            // row changed is exactly the one whose id was looked up on the
                            // previous line.
                            result = tZLYouHuiPlanDetailManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件设置列值
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every record that matches a list of conditions. All matching ids are fetched
            // first and then updated one at a time. No transaction is opened, so each SetProperty
            // stands on its own; if a later id fails, the rows before it stay written.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // GetProperties returns the FieldId value of every matching row, so
                            // the loop below visits each match once.
                            string[] id = tZLYouHuiPlanDetailManager.GetProperties(whereParameters, tZLYouHuiPlanDetailEntity.FieldId);
                            // result is summed across the loop. Example: three matching ids, each
                            // update returning 1, give result 3; no match gives an empty loop and
                            // result 0.
                            foreach (var item in id)
                            {
                                // Computed per id and before that id's write, so each operation
                                // record describes the change to its own row.
                                string updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(item, parameters);
                                result += tZLYouHuiPlanDetailManager.SetProperty(item, parameters);
                                // One operation record per updated id, written through the
                                // user-center helper straight after that id's write.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
		/// 设置属性04
		/// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件的值</param>
		/// <param name="parameter">设置参数</param>
		/// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every record whose column name matches any value in
            // values, inside a business-database transaction so the updates commit together or
            // roll back together.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // String.Join over values runs outside the try; a null values array throws here,
            // before any connection is opened. Example: name "Code" with values {1,2} logs
            // "Code:1,2".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun right after Open and before the lookup, so the id query and
                            // every update below run on the same transaction.
                            dbHelper.BeginTransaction();
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Resolves the matching records to primary keys first; each key is
                            // then updated separately with the single pair in parameter.
                            string[] id = tZLYouHuiPlanDetailManager.GetProperties(name, values, tZLYouHuiPlanDetailEntity.FieldId);
                            foreach (var item in id)
                            {
                                string updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(item, parameter);
                                // result accumulates the counts returned per id; an empty id array
                                // leaves it at 0 and commits an empty transaction.
                                result += tZLYouHuiPlanDetailManager.SetProperty(item, parameter);
                                // These records go through dbHelperUserCenter, which is outside
                                // the transaction begun on dbHelper, so a rollback of the business
                                // updates does not remove them.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);

                            }
                            // Committed only after every id has been updated and logged; any
                            // exception in the loop skips this line and reaches the rollback.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolled back before the failure is logged and rethrown, so no update
                            // from this call stays in the business table.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
		/// 设置属性05
		/// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件的值</param>
		/// <param name="parameters">设置参数数组</param>
		/// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as SetProperty04 but applies a list of column/value pairs to each record, and
            // it can skip the lookup query when the condition column is the primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            string[] id = null;
                            // A name equal to "id" in any letter case, such as "Id" or "ID", makes
                            // values be used directly as primary keys; otherwise matching ids are
                            // looked up. Example: name "ID" with values {5,"a",null} gives ids
                            // {"5","a",null}. A null name throws here, inside the try, so the
                            // transaction is rolled back.
                            if (name.ToLower() != "id") id = tZLYouHuiPlanDetailManager.GetProperties(name, values, tZLYouHuiPlanDetailEntity.FieldId); else id = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each id, whether taken from values or from the lookup, gets its
                            // update log, its update and its operation record in that order, all
                            // inside the transaction begun above.
                            foreach (var item in id)
                            {
                                string updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(item, parameters);
                                result += tZLYouHuiPlanDetailManager.SetProperty(item, parameters);
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);

                            }
                            // Commits the whole set at once; result then holds the sum of the
                            // counts returned per id.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
		/// 批量变更字段值
		/// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">主键Id数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值数组</param>
		/// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes one value per record: ids[i] receives updateValues[i] in updateField. The
            // arrays must have the same length; that check runs after both connections are open,
            // and the updates then run inside one business-database transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());      
            // Both arrays are joined for the text log before any check, so a null ids or
            // updateValues throws here, outside the try.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // A start record is written before the length check, so even a call rejected
                    // for mismatched arrays leaves one operation record.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Checked before BeginTransaction so a mismatch writes nothing.
                            // Example: three ids with two values is rejected here rather than
                            // failing part way on updateValues[2].
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                                // Logged once here; the catch handlers below then catch this same
                                // exception, so it is logged again before it leaves the method.
                                throw ex;
                            }
                            // Begun only after the length check passes; the updates below run on
                            // this transaction.
                            dbHelper.BeginTransaction();
                            // readRow keeps the position in ids in step with updateValues, because
                            // foreach over ids gives no index.
                            int readRow = 0;
                            foreach (var item in ids)
                            {
                                // Each pair is wrapped as a single KeyValuePair of updateField and
                                // the matching value, for both the update log and the update
                                // itself.
                                string updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(item, new KeyValuePair<string, object>(updateField, updateValues[readRow]));
                                // Example: ids {"a","b"} with updateValues {"1","2"} set
                                // updateField to "1" on a and "2" on b; result is the sum of the
                                // two counts returned.
                                result += tZLYouHuiPlanDetailManager.SetProperty(item, new KeyValuePair<string, object>(updateField, updateValues[readRow]));
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + item + ")：" + updateLog);
                                // Advanced after the record is written so the next id reads the
                                // next value; a failure before this line sends control to the
                                // rollback.
                                readRow++;
                            }
                            // Commits all the paired updates together after the loop has finished
                            // without error.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every paired update made so far; the per-id operation records
                            // already written through the user-center helper are not part of this
                            // transaction.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

		#region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
		/// <summary>
		/// 批量变更字段值
		/// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值数组</param>
		/// <returns>影响的行数</returns>
		public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes[i] with updateValues[i] and sets updateField on the records whose
            // FieldCode equals each code, inside one transaction. There is no length check here,
            // so updateValues must hold at least as many entries as codes; a shorter array throws
            // IndexOutOfRangeException inside the loop, which rolls the transaction back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Begun after the manager is created; all the per-code updates below
                            // share this transaction.
                            dbHelper.BeginTransaction();
                            // Index into updateValues kept in step with the foreach over codes.
                            int readRow = 0;
                            foreach (var item in codes)
                            {
                                // Updates by the code condition directly, without first resolving
                                // codes to ids, and adds whatever count the manager returns for
                                // that code to result.
                                result += tZLYouHuiPlanDetailManager.SetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanDetailEntity.FieldCode, item), new KeyValuePair<string, object>(updateField, updateValues[readRow]));
                                // The operation record contains the code, the column and the raw
                                // new value, not a GetUpdateLog comparison, because no id is
                                // resolved here.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + item + ")，字段（" + updateField + "）：" + updateValues[readRow]);
                                readRow++;
                            }
                            // Commits only after every code has been processed, so the paired
                            // updates take effect together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
		/// 获取多属性值01
		/// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for every record whose fieldName value is among values, as a
            // string array. The text log joins values outside the try, so a null array throws
            // before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());             
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // The manager does the matching; the order of the returned values is
                            // whatever it produces, not necessarily the order of values.
                            result = tZLYouHuiPlanDetailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
		/// 获取多属性值02
		/// </summary>
		/// <param name="userInfo">操作用户</param>
		/// <param name="whereParameters">条件数组</param>
		/// <param name="targetField">目标列</param>
		/// <returns>目标列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns targetField for every record matching the list of conditions, using the same
            // routine as GetProperties01 with a pair list instead of a value array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // This is the same lookup SetProperty03 uses with FieldId as the
                            // target to find the records it updates.
                            result = tZLYouHuiPlanDetailManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string Add(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">静态数据实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键</returns>
		public string Add(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key that AddEntity reports. statusCode and
            // statusMessage are set only on success; on failure the method rethrows, so the out
            // values never reach the caller in that case.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Empty start values; result is replaced by the new key on success.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // No transaction is opened for a single insert; the row is written as
                            // soon as AddEntity returns.
                            result = tZLYouHuiPlanDetailManager.AddEntity(entity);
                            // The status code is fixed to OKAdd whenever AddEntity returns without
                            // throwing, and the matching text is looked up through the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tZLYouHuiPlanDetailManager.GetStateMessage(statusCode);
                            // Written after the insert so the record can include the new key.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int Update(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">静态数据实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the count from UpdateEntity, with OKUpdate and its
            // message set in the out values on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks with an empty value, then filled before the write.
            string updateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Taken before UpdateEntity, so it is built while the row still holds
                            // its old values.
                            updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(entity);
                            // A single update with no transaction; the row is written as soon as
                            // this returns.
                            result = tZLYouHuiPlanDetailManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tZLYouHuiPlanDetailManager.GetStateMessage(statusCode);
                            // entity.Id is read again for the record, so the entity must carry its
                            // key for this line as well as for the update.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo,  string id)
        /// <summary>
        /// 置删除状态   根据Id回收站记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo,  string id)
        {
            // Marks one record as deleted by primary key through the manager's SetDeleted(id,
            // false). The operation record is written before the business database is touched, so
            // it exists even if the update fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // result is the count the manager returns; no transaction is opened
                            // for this single call.
                            result = tZLYouHuiPlanDetailManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo,  KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态   根据 查询条件回收站记录
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo,  KeyValuePair<string, object> parameter)
        {
            // Marks the records matching one column/value pair as deleted.
            // parameter.Value.ToString() is called in the text log and again in the operation
            // record, so a null Value throws at the log line, outside the try.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // The whole condition is passed to the manager, which applies the
                            // delete mark to the matching rows; no primary key lookup happens
                            // here.
                            result = tZLYouHuiPlanDetailManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态   根据 查询条件回收站记录----多条件
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo,  List<KeyValuePair<string, object>> parameters)
        {
            // Marks the records matching a list of conditions as deleted, with the same false
            // second argument as the single-id overload, and records the rendered conditions
            // before the update runs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // One call on the whole condition list, so no transaction is needed to
                            // group several writes here.
                            result = tZLYouHuiPlanDetailManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo,  string code)
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo,  string code)
        {
            // Marks the records whose FieldCode equals code as deleted. Unlike the other
            // SetDeleted overloads, the operation record is written after the update, so a failing
            // update leaves no operation record.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Builds the FieldCode = code pair and hands it to the same manager
                            // overload used by SetDeleted02.
                            result = tZLYouHuiPlanDetailManager.SetDeleted(new KeyValuePair<string, object>(tZLYouHuiPlanDetailEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">静态数据数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>最后一条新增记录的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one transaction and returns the key of the last one added.
            // An empty array inserts nothing, still sets OKAdd, and returns an empty string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Begun before the manager is built; every AddEntity call below runs
                            // on this transaction.
                            dbHelper.BeginTransaction();
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // Processed in array order; result is overwritten each pass, so only
                            // the last key survives the loop.
                            foreach (tZLYouHuiPlanDetailEntity entity in entities)
                            {
                                result = tZLYouHuiPlanDetailManager.AddEntity(entity);
                                // Each key is recorded through the user-center helper as soon as
                                // its insert returns, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop but before the commit, so the out
                            // values are assigned only when every insert succeeded.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tZLYouHuiPlanDetailManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this call; the out status values are not
                            // returned, because the exception is rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        #region public int BatchUpdate(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">静态数据数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>最后一条记录的影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo,  tZLYouHuiPlanDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction. The count returned is the sum of
            // UpdateEntity results over all entities, so an empty array returns 0 and still sets
            // OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            foreach (tZLYouHuiPlanDetailEntity entity in entities)
                            {
                                // Reassigned for each entity before its write, so each operation
                                // record describes only that entity's change.
                                updateLog = tZLYouHuiPlanDetailManager.GetUpdateLog(entity);
                                // Example: two entities whose updates return 1 and 1 give result
                                // 2.
                                result += tZLYouHuiPlanDetailManager.UpdateEntity(entity);
								BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id："+entity.Id+"，" + updateLog);
                            }
                            // Set only after every entity updated without error, just before the
                            // commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tZLYouHuiPlanDetailManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo,  string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">主键Id组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo,  string[] ids)
        {
            // Marks a set of records as deleted by primary key in one manager call wrapped in a
            // transaction. The key list is joined for the text log and the operation record before
            // any work, so a null array throws at the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    // Written before the business connection opens, so the full id list is on
                    // record even if the update then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // One call with the whole array; result is the count the manager
                            // returns for the set.
                            result = tZLYouHuiPlanDetailManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo,  string[] codes)
        /// <summary>
        /// 按编号批量设置删除标志
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">code组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo,  string[] codes)
        {
            // Resolves the codes to primary keys and then marks those records deleted in one
            // manager call inside a transaction. The operation record lists the resolved ids, not
            // the codes, and is written only after the commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks with a null start value; it is filled by the
            // lookup inside the try.
            string[] ids = null;
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it reads outside the
                            // transaction; codes that match no record add no id.
                            ids = tZLYouHuiPlanDetailManager.GetProperties(tZLYouHuiPlanDetailEntity.FieldCode, codes, tZLYouHuiPlanDetailEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // The ids found above are passed as one array; result is the count the
                            // manager reports for them.
                            result = tZLYouHuiPlanDetailManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Written after the commit, so this record exists only when the delete
                            // mark has been stored for every resolved id.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // The count comes from the single SetDeleted call; with no matching codes it is
            // whatever the manager returns for an empty id array.
            return result;
        }
        #endregion

    }
}
