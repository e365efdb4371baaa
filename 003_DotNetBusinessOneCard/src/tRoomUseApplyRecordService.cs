/*
 * Serves the records of the tRoomUseApplyRecordEntity table as a WCF service, whose
 * ServiceBehavior attribute sends exception details back to clients in faults. Every public method
 * follows one path. It starts a debug timer and writes a text log line. It then opens a helper on
 * the user-center database, used only for operation and exception log entries, and a second helper
 * on the business database, where a fresh tRoomUseApplyRecordManager (or DbLogic, for paging)
 * reads or changes records. Both helpers are closed in finally blocks before the timer is stopped.
 * The only state shared between calls is the service name and the two connection strings held in
 * fields. Some multi-record writes wrap the business-side work in a transaction; log writes on the
 * user-center connection always stay outside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business.OneCard;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 服务_借用申请记录
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUseApplyRecordService : MarshalByRefObject, ItRoomUseApplyRecordService, ItRoomUseApplyRecordServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        string serviceName = "tRoomUseApplyRecord";

        /// <summary>
        /// OneCard用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 获取数据 + DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">键值组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the records whose fieldName column matches the given values, always sorted
            // by FieldSortCode, because this overload offers no way to pass a sort. The value
            // taken here goes to EndDebug just before the return. EndDebug sits outside every try
            // block, so a call that throws never reaches it and is never timed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This text log line is built before any connection is opened. A null userInfo throws
            // on RealName, and a null values array makes string.Join throw ArgumentNullException.
            // Either error leaves the method here, so it never reaches the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Starts as an empty placeholder carrying the entity table name. On every path that
            // returns, it has been replaced by the manager's table, because any failure leaves the
            // method by exception instead.
            DataTable dt = new DataTable(tRoomUseApplyRecordEntity.TableName);
            // The outer helper points at the user-center database and is used only for
            // BaseLogManager and BaseExceptionManager calls, never for record data. The using
            // block disposes it after the finally block below has already called Close.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because the operation log entry on the next line, and any
                    // exception entry, is written through this connection.
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads the operation log entry is written before the query runs. A
                    // request that later fails therefore leaves both this entry and an exception
                    // entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Record data lives in the business database, reached through this second
                    // helper. Its database type and connection string come from BaseSystemInfo
                    // separately from the user-center ones.
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // Each call builds its own manager bound to the business connection
                            // and the caller's identity. No manager or connection outlives the
                            // method.
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Example: fieldName "Code" with values {"A1","A2"} is the request the
                            // text log above records as Code in (A1,A2). The manager receives it
                            // together with FieldSortCode as the sort.
                            dt = tRoomUseApplyRecordManager.GetDataTable(fieldName, values, tRoomUseApplyRecordEntity.FieldSortCode);
                            // The name is set again after the call, so the returned table carries
                            // tRoomUseApplyRecordEntity.TableName whatever name the manager's
                            // table had.
                            dt.TableName = tRoomUseApplyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors are recorded through the user-center helper, not the business
                            // one. Logging therefore does not depend on the business connection
                            // that may just have failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception leaves the inner block and is caught by the
                            // outer catch. That catch calls LogException for it a second time
                            // before passing it on to the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether or not the query threw, releasing the business
                            // connection before control returns to the outer block.
                            bdbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures on the user-center side, such as opening the connection or
                    // writing the operation log. It also catches the business-side exception
                    // rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, in the reverse of the order the two
                    // connections were opened.
                    dbHelper.Close();
                }
            }
            // Reached only when no exception escaped, so elapsed time is recorded for successful
            // calls only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
        #region 获取数据 + DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="selectField">需要返回的列,为空表示 *</param>
        /// <param name="whereSql">查询条件(不含where)</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns records filtered by caller-supplied condition text and a column list. Per
            // the parameter notes, a null selectField means all columns. whereSql is passed to the
            // manager unchanged and must not start with WHERE.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The sort written to the text log is the caller's original value, before the default
            // below replaces an empty one.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced by FieldSortCode, so the manager always receives a
            // sort. For example, sort "" becomes FieldSortCode, while "Id DESC" is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseApplyRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomUseApplyRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The label 获取数据表02 separates this overload from the other GetDataTable
                    // variants in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // The manager's overload takes selectField, whereSql and sort in that
                            // order, which differs from this method's own parameter order.
                            dt = tRoomUseApplyRecordManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tRoomUseApplyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // As in the other methods, this rethrow hands the exception to the
                            // outer catch, which logs it again before it reaches the caller.
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
        #region 获取数据 + DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameters">查询参数键值对集合</param>
        /// <param name="selectField">需要返回的列,为空表示 *</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the whereSql overload, except the filter arrives as key/value pairs that the
            // manager turns into its condition. The text log shows the pairs through
            // ConvertUtil.ParametersToString.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same sort default as the whereSql overload. An empty parameters list is still passed
            // through, and the manager decides what a query with no pairs returns.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUseApplyRecordEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tRoomUseApplyRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written under the label 获取数据表03 before the business connection is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // The parameters list goes second here, after selectField, matching
                            // the manager's overload rather than this method's signature.
                            dt = tRoomUseApplyRecordManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tRoomUseApplyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
        #region 分页获取数据 + DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">需要返回的列,为空表示 *</param>
        /// <param name="whereSql">查询条件,无where</param>
        /// <param name="group">分组条件，无Group BY</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of records and sets recordCount to the total number of matches.
            // Unlike the other reads, it bypasses the manager and calls DbLogic.GetDataTableByPage
            // directly with the entity table name and FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are left out of it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // No sort default is applied in this method: a null or empty sort goes to DbLogic
            // exactly as given.
            DataTable dt = new DataTable(tRoomUseApplyRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // recordCount is assigned only by this call. Any failure ends the
                            // method with an exception, so a normal return always has it set. Per
                            // the parameter notes, group is passed without GROUP BY. Example:
                            // pageIndex 2 with pageSize 20 asks for page 2 of 20-row pages;
                            // DbLogic decides whether pages are counted from 0 or 1.
                            dt = DbLogic.GetDataTableByPage(bdbHelper, out recordCount, tRoomUseApplyRecordEntity.TableName, tRoomUseApplyRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As with the other reads, the page table is renamed so clients always
                            // see the entity table name.
                            dt.TableName = tRoomUseApplyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
        #region 取实体 + tRoomUseApplyRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 根据 Id 取出实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">取实体，字串类型</param>
        /// <returns>tRoomUseApplyRecordEntity</returns>
        public tRoomUseApplyRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one record by its Id through the manager's GetEntity and returns whatever the
            // manager gives back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts null, so if the manager returns null for an Id it cannot find, the caller
            // receives null rather than an exception.
            tRoomUseApplyRecordEntity ItRoomUseApplyRecordEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // The only business call in this method. No transaction is needed for
                            // a single read.
                            ItRoomUseApplyRecordEntity = tRoomUseApplyRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return ItRoomUseApplyRecordEntity;
        }
        #endregion
        #region 按编号取实体 + tRoomUseApplyRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="code">string 字段 Code</param>
        /// <returns>tRoomUseApplyRecordEntity</returns>
        public tRoomUseApplyRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetEntity, but the record is located by its Code value through the
            // manager's GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager call succeeds, and returned as-is afterwards.
            tRoomUseApplyRecordEntity ItRoomUseApplyRecordEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written under the label 按编号取实体, before the
                    // business connection is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            ItRoomUseApplyRecordEntity = tRoomUseApplyRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return ItRoomUseApplyRecordEntity;
        }
        #endregion
        #region 按编号取 Id + string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取 Id
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="code">string 字段 Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up a single Id by Code using the generic GetProperty. The condition pair is
            // (FieldCode, code) and the returned column is FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Has no initial value. The compiler accepts the return because every path that
            // reaches it has passed the assignment in the inner try, and every other path throws.
            string id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Example: code "R-001" builds the pair (FieldCode, "R-001") and asks
                            // for the FieldId column. The result is one string, so a single Id
                            // comes back even if the code occurs in several records.
                            id = tRoomUseApplyRecordManager.GetProperty(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldCode, code), tRoomUseApplyRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return id;
        }
        #endregion
        #region 按编号取 Name + string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取 Name
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="code">string 字段 Code</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but the target column is FieldName instead of FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Example: code "R-001" returns the FieldName value of the record the
                            // manager finds for that code, as a single string.
                            name = tRoomUseApplyRecordManager.GetProperty(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldCode, code), tRoomUseApplyRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return name;
        }
        #endregion
        #region 按Id取Name + string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据 Id 取 名称
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="Id">键值ID</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Has the same effect as calling GetProperty(userInfo, Id, FieldName): the (FieldId,
            // Id) pair is built here and passed straight to the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Condition column is FieldId and target column is FieldName, the
                            // reverse of the Code-based lookups above, which use FieldCode as the
                            // condition.
                            name = tRoomUseApplyRecordManager.GetProperty(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldId, Id), tRoomUseApplyRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return name;
        }
        #endregion
        #region 获取属性 + string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据id获取数据列
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">string 类型参数</param>
        /// <param name="targetField">string 字段</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any one column, named by targetField, from the record with the given id.
            // targetField is handed to the manager unchanged, so the caller picks the column by
            // name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Example: id "15" and targetField FieldName build the pair (FieldId,
                            // "15") and return that record's name as a string.
                            property = tRoomUseApplyRecordManager.GetProperty(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return property;
        }
        #endregion
        #region 获取属性 + string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据条件获取数据列
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameter">键值对</param>
        /// <param name="targetField">string 字段</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Generalises the single-column read: any column/value pair can serve as the
            // condition, not just the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null.
            // That happens here, before any connection opens, so a null condition value never
            // reaches the manager through this overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);

                            // The caller's pair is passed through as-is; no column name is checked
                            // here.
                            property = tRoomUseApplyRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return property;
        }
        #endregion
        #region 获取属性 + string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 根据条件获取数据列
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameters">查询参数键值对集合</param>
        /// <param name="targetField">string 字段</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes several condition pairs and passes them together to the manager's list
            // overload, returning one column as a single string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Returns a single string even when several records satisfy the pairs;
                            // for every matching value, GetProperties is the counterpart.
                            property = tRoomUseApplyRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return property;
        }
        #endregion
        #region 设置属性 + int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the record with the given id and returns
            // the row count reported by the manager. Unlike the reads, the operation log entry is
            // written after the change and carries the description of what changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 only if the manager reports 0. A failure throws instead of returning a
            // count.
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log is written at this point; for updates, the entry waits
                    // until the change is made so it can include updateLog.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // 取修改前日志字符串
                            string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(id, parameters);
                            // The log string has to be built before this call. Once SetProperty
                            // has run, the stored values already equal the new ones, and the
                            // previous values could no longer be read for the log.
                            rows = tRoomUseApplyRecordManager.SetProperty(id, parameters);
                            // If the update throws, this line is skipped, so a failed update
                            // leaves only exception log entries.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 设置属性 + int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="whereParameter">键值对</param>
        /// <param name="parameters">参数键值对</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds a record by one condition pair, then updates it by Id. It makes three manager
            // calls: GetProperty to fetch FieldId, then GetUpdateLog and SetProperty on that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Only the single Id string returned by GetProperty is updated.
                            // Example: whereParameter (FieldCode, "R-001") resolves to one Id, and
                            // every later call uses that Id.
                            string id = tRoomUseApplyRecordManager.GetProperty(whereParameter, tRoomUseApplyRecordEntity.FieldId);
                            // 取修改前日志字符串
                            string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(id, parameters);
                            // rows is the count for that one Id, so this overload reports at most
                            // what one SetProperty call reports.
                            rows = tRoomUseApplyRecordManager.SetProperty(id, parameters);
                            // The log entry names the resolved Id, not the caller's condition
                            // pair.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 设置属性 + int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="whereParameters">条件键值对集合</param>
        /// <param name="parameters">参数键值对集合</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every record matching a set of condition pairs, one Id at a time, and
            // returns the sum of the per-Id row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // All matching Ids are collected before any update. Changes made
                            // inside the loop therefore cannot alter which records are selected.
                            string[] ids = tRoomUseApplyRecordManager.GetProperties(whereParameters, tRoomUseApplyRecordEntity.FieldId);
                            // No transaction is opened in this overload. When the update of one Id
                            // throws, the Ids already processed keep their changes and their log
                            // entries. Example: with three Ids, a failure on the third leaves the
                            // first two updated, and no count is returned.
                            foreach (string id in ids)
                            {
                                // 取修改前日志字符串
                                string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(id, parameters);
                                // Counts add up per Id: three Ids that each report 1 row return 3,
                                // and an empty Id list returns 0 without touching any record.
                                rows += tRoomUseApplyRecordManager.SetProperty(id, parameters);
                                // One operation log entry per Id, each carrying that record's own
                                // before-update string.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 设置属性 + int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="name">Key或 Id</param>
        /// <param name="values">Key值或Id数组</param>
        /// <param name="parameter">参数键值对</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every record whose name column holds any of the given
            // values. The lookup and all updates run inside one business-database transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array formats each element with ToString. A null values
            // array throws ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // The transaction is opened on the business helper only. It covers the
                            // Id lookup below and every update in the loop.
                            bdbHelper.BeginTransaction();
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Ids are always resolved through name and values, even when name is
                            // the Id column. The next overload skips this lookup when name is
                            // "id".
                            string[] ids = tRoomUseApplyRecordManager.GetProperties(name, values, tRoomUseApplyRecordEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // 取修改前日志字符串
                                string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(id, parameter);
                                // Uses the single-pair SetProperty, matching the single-pair
                                // GetUpdateLog just above.
                                rows += tRoomUseApplyRecordManager.SetProperty(id, parameter);
                                // These entries go through the user-center helper, outside the
                                // business transaction. After a rollback, the entries for Ids
                                // processed before the failure remain even though their updates
                                // were undone.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit comes after the loop, so either every Id is updated or, on
                            // any exception, the catch below rolls all of them back.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged on the user-center
                            // connection and before finally closes the business helper.
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 设置属性 + int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置对象属性
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="name">Key或 Id</param>
        /// <param name="values">Key值或Id数组</param>
        /// <param name="parameters">参数键值对集合</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the previous overload, but applies several column/value pairs per record. It
            // also takes a shortcut when the key column is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            bdbHelper.BeginTransaction();
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            string[] ids = null;
                            // The name is lowercased before comparing, so "Id", "ID" and "id" all
                            // take the shortcut, and any other name resolves Ids through
                            // GetProperties. A null name throws NullReferenceException here,
                            // inside the try, so the catch rolls the transaction back.
                            if (name.ToLower() != "id")
                                ids = tRoomUseApplyRecordManager.GetProperties(name, values, tRoomUseApplyRecordEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Example: name "ID" with values {12, "A7", null} gives ids {"12",
                            // "A7", null}. Each one, including the null, goes straight to
                            // GetUpdateLog and SetProperty without a lookup.
                            foreach (string id in ids)
                            {
                                // 取修改前日志字符串
                                string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(id, parameters);
                                rows += tRoomUseApplyRecordManager.SetProperty(id, parameters);

                                // Written per Id inside the loop but outside the business
                                // transaction, as in the previous overload.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only when every Id was processed; rows then holds the sum of
                            // the per-Id counts.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 批量更新 + int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">字段对应Id的数组</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets updateField on each record to its
            // own value, inside one transaction. Example: ids {"a","b"} with updateValues
            // {"x","y"} set the field to x on a and to y on b, and return the summed row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids or updateValues array makes string.Join throw here, before any connection
            // opens or the length check runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start marker goes to the operation log before anything is validated or
                    // changed; per-record entries follow inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // This length check keeps updateValues[index] in range for the whole
                            // loop. Example: 2 ids with 3 values fail here before any record is
                            // touched.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception error = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, error);
                                // The error then reaches the inner catch and the outer catch, so
                                // LogException runs for this mismatch three times: here, and once
                                // in each catch.
                                throw error;
                            }
                            // Begun only after the length check passes, so validation failures
                            // occur before any transaction work.
                            bdbHelper.BeginTransaction();
                            // Advances in step with the foreach over ids, so the id at position i
                            // is paired with updateValues[i].
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // 取修改前日志字符串
                                string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The same pair is built twice, once for the log string and once
                                // for the update. Both must name the same field and value, or the
                                // log would describe a different change.
                                rows += tRoomUseApplyRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // Commits all per-id updates together; a failure on any id rolls every
                            // one of them back.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 按编号批量更新 + int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号批量更新
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">字段对应值的数组</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed version of SetBatchProperties: the records for each code get updateField
            // set to the value at the same position. It calls the manager's SetProperty with a
            // (FieldCode, code) condition directly, without resolving Ids or building an update
            // log first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // There is no length check in this method. If updateValues is shorter
                            // than codes, updateValues[index] throws IndexOutOfRangeException once
                            // index passes its end, and the catch rolls back every earlier update.
                            // Values beyond the number of codes are never read.
                            bdbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // rows adds whatever count the manager reports for this code, so
                                // the total need not equal codes.Length.
                                rows += tRoomUseApplyRecordManager.SetProperty(new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // With no GetUpdateLog call, the entry records the code, the field
                                // and the new value, but not the previous value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 获取实体数组中，对应列的值组成的数组 + string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取实体数组中，对应列的值组成的数组
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="fieldName">表格列名</param>
        /// <param name="values">值列表</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the records matching fieldName and values, as a
            // string array. For example, FieldCode with a list of codes and FieldId as the target
            // is the same lookup BatchSetDeleteByCodes uses.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Left unassigned; it is set by the manager call, and every other path throws.
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // The whole array comes from one manager call, with no per-value loop
                            // here.
                            result = tRoomUseApplyRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
        #region 获取实体数组中，对应列的值组成的数组 + string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取实体数组中，对应列的值组成的数组
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="whereParameters">条件键值对集合</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Condition-list counterpart of the array read; the third SetProperty overload uses
            // the same manager call to collect Ids before updating.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // The pairs are passed unchanged; an empty list reaches the manager as
                            // is.
                            result = tRoomUseApplyRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
        #region 新增实体 + string Add(BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">tRoomUseApplyRecordEntity 类型实体</param>
        /// <param name="statusCode">操作状态编码</param>
        /// <param name="statusMessage">返回结果状态信息</param>
        public string Add(BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the Id string produced by the manager's AddEntity.
            // statusCode is set to OKAdd, and statusMessage is the text GetStateMessage gives for
            // that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // id and statusCode get defaults here, but statusMessage does not. The compiler allows
            // this because every normal return passes its assignment inside the try.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            id = tRoomUseApplyRecordManager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up from the status code just set, so the two
                            // out values always describe the same outcome.
                            statusMessage = tRoomUseApplyRecordManager.GetStateMessage(statusCode);
                            // Written after the insert so the entry can include the new Id; a
                            // failed insert leaves no operation log entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return id;
        }
        #endregion
        #region 更新实体 + int Update(BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entity">tRoomUseApplyRecordEntity 类型实体</param>
        /// <param name="statusCode">操作状态编码</param>
        /// <param name="statusMessage">返回结果状态信息</param>
        public int Update(BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one whole entity and returns the row count. The status values are set the
            // same way as in Add, but with OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int rows = 0;
            statusCode = string.Empty;
            string message = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // The change description is built from the entity before UpdateEntity
                            // runs, for the same reason as the before-update log in SetProperty.
                            message = tRoomUseApplyRecordManager.GetUpdateLog(entity);
                            rows = tRoomUseApplyRecordManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseApplyRecordManager.GetStateMessage(statusCode);
                            // The entry combines the entity's Id with the description captured
                            // before the update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + message);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 设置删除状态 + int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="id">Id，string 类型</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one record as deleted by Id, passing false as the second argument to the
            // manager's SetDeleted, and returns the row count it reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the operation log entry is written before the
                    // change, so an entry exists even when SetDeleted then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // A single call for a single Id, so no transaction is opened.
                            rows = tRoomUseApplyRecordManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion 
        #region 设置删除状态 + int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameter">键值对</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Condition-pair version: the pair is wrapped in a one-element array for the manager's
            // array overload. That call passes no false argument, unlike the other SetDeleted
            // overloads here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter.Value throws NullReferenceException on ToString here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is written to the operation log as Key=Value before the
                    // business connection is opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // Example: the pair (FieldCode, "R-001") becomes a one-element array
                            // holding that pair, and the manager's count is returned.
                            rows = tRoomUseApplyRecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 设置删除状态 + int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="parameters">条件键值对集合</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List version: passes the caller's condition pairs and false to the manager in one
            // call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole pair list is formatted into the log entry through
                    // ConvertUtil.ParametersToString.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            rows = tRoomUseApplyRecordManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 按编号设置删除状态 int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="code">string 类型</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds the same one-element condition array as the pair overload, using (FieldCode,
            // code).
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            rows = tRoomUseApplyRecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseApplyRecordEntity.FieldCode, code) });
                            // Logged after the change, unlike SetDeleted by Id, pair or list, so a
                            // failing call leaves no operation entry here.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 批量新增实体 + string BatchAdd(BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entities">tRoomUseApplyRecordEntity[] 类型实体数组</param>
        /// <param name="statusCode">操作状态编码</param>
        /// <param name="statusMessage">返回结果状态信息</param>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one business transaction. The return value is only the Id of
            // the last entity added; earlier Ids appear only in the per-entity log entries.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // With an empty entities array the loop never runs, so the method returns string.Empty
            // while statusCode is still OKAdd.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // Begun before the manager is created, so every AddEntity call in the
                            // loop runs in the same transaction.
                            bdbHelper.BeginTransaction();
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            foreach (tRoomUseApplyRecordEntity entity in entities)
                            {
                                // Example: three entities give three AddEntity calls; id ends up
                                // holding the third one's Id, and that is what the caller
                                // receives.
                                id = tRoomUseApplyRecordManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUseApplyRecordManager.GetStateMessage(statusCode);
                            // The status values are set before the commit. If the commit throws,
                            // the caller gets the exception instead of those values.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert in the batch. The per-entity log rows
                            // already written on the user-center connection are not part of this
                            // transaction and remain.
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return id;
        }
        #endregion
        #region 批量更新实体 + int BatchUpdate(BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="entities">tRoomUseApplyRecordEntity  类型实体数组</param>
        /// <param name="statusCode">操作状态编码</param>
        /// <param name="statusMessage">返回结果状态信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in turn inside one transaction and returns the summed row
            // counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int rows = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            bdbHelper.BeginTransaction();
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            foreach (tRoomUseApplyRecordEntity entity in entities)
                            {
                                // Built per entity before its UpdateEntity call, so each log entry
                                // describes that record's own change.
                                string updateLog = tRoomUseApplyRecordManager.GetUpdateLog(entity);
                                // Example: two entities that each report 1 row return 2. An empty
                                // array returns 0, with statusCode still OKUpdate.
                                rows += tRoomUseApplyRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUseApplyRecordManager.GetStateMessage(statusCode);
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update in the batch, including those that completed
                            // before the failing entity.
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 批量设置删除标志 + int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="ids">string[] 类型</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given Ids as deleted in one manager call, inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int rows = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection opens, listing every requested Id
                    // whether or not a matching record exists.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            bdbHelper.BeginTransaction();
                            // One call for the whole array rather than a loop; the returned count
                            // comes straight from the manager.
                            rows = tRoomUseApplyRecordManager.SetDeleted(ids, false);
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            return rows;
        }
        #endregion
        #region 按编号批量设置删除标志 + int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户</param>
        /// <param name="codes">string[] 类型</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids, then does for those Ids what BatchSetDelete does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int rows = 0;
            // Declared before the using blocks, so the log entry below can list the resolved Ids.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tRoomUseApplyRecordManager tRoomUseApplyRecordManager = new tRoomUseApplyRecordManager(bdbHelper, userInfo);
                            // This lookup runs before BeginTransaction, so only the SetDeleted
                            // call below is inside the transaction.
                            ids = tRoomUseApplyRecordManager.GetProperties(tRoomUseApplyRecordEntity.FieldCode, codes, tRoomUseApplyRecordEntity.FieldId);
                            bdbHelper.BeginTransaction();
                            // Passes false, as BatchSetDelete does, with the Ids found for the
                            // codes instead of Ids from the caller.
                            rows = tRoomUseApplyRecordManager.SetDeleted(ids, false);
                            bdbHelper.CommitTransaction();
                            // Logged after the commit, listing the resolved Ids rather than the
                            // caller's codes; a failure anywhere above skips this entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Undoes the SetDeleted call if it or the commit fails. The Id lookup
                            // before the transaction involved no change.
                            bdbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            bdbHelper.Close();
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
            // Returns the manager's count for the resolved Ids, which can differ from
            // codes.Length.
            return rows;
        }
        #endregion
    }
}
