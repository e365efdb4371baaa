/*
 * Exposes service operations over one business table described by TicketBuPiaoEntity: reading
 * tables, pages, entities and single column values, setting columns, adding, updating and marking
 * rows deleted. Every method follows the same envelope: a timing marker from StartDebug, a text
 * log line, a user-center connection used only for audit and exception logging, and a nested
 * business connection on which a fresh TicketBuPiaoManager (or DbLogic for paging) does the work.
 * Both connections are closed in finally blocks, inner before outer. Reads write their audit entry
 * before touching data, while most writes audit after the change succeeds. Most multi-row writes
 * run inside a transaction on the business connection that is rolled back in the inner catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// WebService：TicketBuPiaoService
	/// 补票车票操作
	/// </summary>
	 [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketBuPiaoService : MarshalByRefObject, ITicketBuPiaoService, ITicketBuPiaoServiceAuto
	{
		#region 属性及定义
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "TicketBuPiao";

        /// <summary>
        /// 数据库中心连接
        /// </summary>
        readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 取数据表
        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 取数据表01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that is handed back to EndDebug at the end;
            // because EndDebug sits after the using block, a call that throws never reaches it and
            // no elapsed time is recorded for it.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo and values must both be non-null, since RealName is read and string.Join
            // rejects a null array; either failure throws here, before any connection is opened or
            // any audit entry exists.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The named empty table is only a placeholder; on success the manager's result
            // replaces it, and on failure nothing is returned because the exception propagates.
            DataTable dataTable = new DataTable(TicketBuPiaoEntity.TableName);
            // The outer helper talks to the user-center database and is used only for the audit
            // log, the exception log and its own open and close; all business data goes through
            // the nested helper.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first so the audit entry below can be
                    // written before the business query runs.
                    dbHelper.Open(UserCenterDbConnection);
                    // Reads are audited up front, so the entry exists even when the query that
                    // follows fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business database has its own configured type and connection string, so
                    // a second helper is created from BusinessDbType rather than reusing the
                    // user-center one.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // A fresh manager is built per call, bound to this call's business
                            // connection and the caller's identity; nothing is kept between
                            // requests.
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // This overload takes no sort argument: the ordering is fixed to the
                            // sort-code field, and the column named by fieldName is matched
                            // against the values array by the manager.
                            dataTable = objContentManager.GetDataTable(fieldName, values, TicketBuPiaoEntity.FieldSortCode);
                            // TableName is set again so the returned table always carries the
                            // entity's table name whatever the manager named it; a DataTable
                            // without a name cannot be serialized across the service boundary.
                            dataTable.TableName = TicketBuPiaoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Inner failures are recorded through the user-center helper, which is
                            // still open at this point, before being rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // The rethrown exception lands in the outer catch, which hands it to
                            // LogException as well before letting it leave the method.
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both the
                            // success and the failure path; the using block then disposes the
                            // helper.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures from opening the user-center connection or
                    // writing the audit entry, as well as exceptions rethrown from the inner
                    // block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection,
                    // mirroring the order in which they were opened.
                    dbHelper.Close();
                }
            }
            // Reached only when no exception escaped; the elapsed time is measured from the marker
            // taken at entry.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 取数据表02
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same timing bracket as the other members: the marker must be passed back unchanged
            // to EndDebug.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort may each be null here, because string concatenation
            // turns null into empty text; only a null userInfo makes this line throw.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field, so callers that omit
            // ordering still get a defined ordering; for example, passing sort "" behaves exactly
            // like passing FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketBuPiaoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketBuPiaoEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label marks this as the second table-reading variant, separating
                    // it in the audit log from the IN-list and parameter-list overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened only after the audit entry is
                            // written, so an audit failure stops the call before any business
                            // query.
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // whereSql is passed through as condition text and selectField as the
                            // column list; how a null selectField or whereSql is treated is left
                            // to the manager.
                            dataTable = objContentManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed to the entity table name for the same serialization reason
                            // as in the IN-list overload.
                            dataTable.TableName = TicketBuPiaoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time is recorded only for calls that return a table.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">查询列</param>
        /// <param name="sort">排序</param>
        /// <param name="parameters">查询参数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Start marker for the timing bracket of the parameter-list read.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the condition list only for the text log; the list itself
            // reaches the manager unchanged.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the SQL-text overload: an empty sort becomes the sort-code field
            // before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketBuPiaoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketBuPiaoEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the business query, so failed parameter-list reads still
                    // appear in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Conditions arrive as key/value pairs rather than SQL text; note the
                            // argument order selectField, parameters, sort follows the manager's
                            // overload, not this method's own parameter order.
                            dataTable = objContentManager.GetDataTable(selectField, parameters, sort);
                            // Table name reset so the result serializes under the entity table
                            // name.
                            dataTable.TableName = TicketBuPiaoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Start marker for the paged read; it is paired with EndDebug only on success.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group are not recorded.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table; the real page replaces it inside the inner try.
            DataTable dataTable = new DataTable(TicketBuPiaoEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the query, like the other reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // table name and its Id field; recordCount is assigned by that call.
                            // Unlike the SQL-text and parameter-list overloads, an empty sort is
                            // not replaced with the sort-code field here but passed through as
                            // given.
                            dataTable = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, TicketBuPiaoEntity.TableName, TicketBuPiaoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The page is renamed to the entity table name, overriding whatever
                            // name DbLogic gave it.
                            dataTable.TableName = TicketBuPiaoEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time recorded only after a page was read successfully.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion
        #endregion

        #region 取实体
        #region public TicketBuPiaoEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id标识</param>
        /// <returns>数据实体</returns>
        public TicketBuPiaoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start marker for the single-entity read by id.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // id is logged as given; a null id leaves an empty segment rather than throwing.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Holds null until the manager call completes; on failure it is never returned.
            TicketBuPiaoEntity resultEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so it exists even when the
                    // lookup throws.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The entity is fetched by id through the manager; this method adds no
                            // check of its own on the result, so whatever the manager returns goes
                            // back to the caller as is.
                            resultEntity = objContentManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed only on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultEntity;
        }
        #endregion

        #region public TicketBuPiaoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按Code取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>数据实体</returns>
        public TicketBuPiaoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for the lookup by code.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // code is logged as given; null becomes empty text in the log line.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            TicketBuPiaoEntity resultEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Lookup runs on the code column instead of id; which row is returned
                            // when several share a code is decided by the manager.
                            resultEntity = objContentManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time for the code lookup, recorded only on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultEntity;
        }
        #endregion
        #endregion

        #region 取编号
        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取编号
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>数据实体</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for the code-to-Id lookup.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts the return below because every path
            // that leaves the try without assigning it throws.
            string fieldId;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Uses the single-condition GetProperty with Code = code and asks for
                            // the Id column; for example code "A01" fetches the Id of the row
                            // whose Code is "A01", as a string.
                            fieldId = objContentManager.GetProperty(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldCode, code), TicketBuPiaoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed only when an Id value was obtained without error.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return fieldId;
        }
        #endregion
        #endregion
        #region 取名称
        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>数据实体</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for the code-to-name lookup.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the inner try; failure paths throw, so it is always set when
            // returned.
            string fieldName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Same single-condition lookup as GetIdByCode, but the Name column is
                            // returned instead of Id.
                            fieldName = objContentManager.GetProperty(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldCode, code), TicketBuPiaoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time recorded only on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return fieldName;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>数据实体</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Start marker for the Id-to-name lookup.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string fieldName;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited under the same label text as GetNameByCode, so the method
                    // information passed alongside is what tells the two apart in the audit log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The condition key is the Id field here, so this reaches the same
                            // manager call as GetProperty(userInfo, Id, FieldName) would.
                            fieldName = objContentManager.GetProperty(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldId, Id), TicketBuPiaoEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success only.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return fieldName;
        }
        #endregion
        #endregion

        #region 取属性
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据Id获取某列的值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">返回列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Start marker for the general by-Id column read.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Holds the single column value returned by the manager.
            string fieldValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // targetField is passed through as the column to return; this overload
                            // only fixes the condition to the Id field.
                            fieldValue = objContentManager.GetProperty(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time recorded only on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return fieldValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据条件获取某列值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns>单个属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Start marker for the single-condition column read.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null because ToString is called on it for the log; a
            // null Value throws NullReferenceException before either connection is opened.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string fieldValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry precedes the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Both the condition and the target column come from the caller; the
                            // manager builds the query from them.
                            fieldValue = objContentManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return fieldValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="targetField">返回列</param>
        /// <returns>单个属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Start marker for the multi-condition column read.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered only for the text log and is passed on unchanged.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string fieldValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry precedes the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Several conditions are combined by the manager, which returns a
                            // single value for targetField.
                            fieldValue = objContentManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time recorded only on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return fieldValue;
        }
        #endregion
        #endregion

        #region 置属性
        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for the by-Id update.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The update pairs are rendered into the text log before anything is changed.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            // Stays 0 only if the update reports no affected rows; a failure throws instead of
            // returning 0.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written here before the update;
                    // the write is audited only once it succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The update-log text is produced before SetProperty runs and written
                            // to the audit log only after the update returns.
                            string strNewLog = objContentManager.GetUpdateLog(id, parameters);
                            // No transaction is begun in this overload; the single update is not
                            // grouped with anything else.
                            result = objContentManager.SetProperty(id, parameters);
                            // The audit entry carries the id together with the prepared change
                            // description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + strNewLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after a successful update.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for the single-condition update.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the update pairs go through ParametersToString for the text
            // log.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Holds the affected-row count of the single update below.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The condition is first resolved to one Id; GetProperty returns a
                            // single value, so only the row whose Id comes back is updated,
                            // whereas the list-condition overload updates every Id it finds.
                            string strId = objContentManager.GetProperty(whereParameter, TicketBuPiaoEntity.FieldId);
                            // Change description prepared from the resolved Id before the update
                            // runs.
                            string strNewLog = objContentManager.GetUpdateLog(strId, parameters);
                            // Lookup and update are separate statements with no transaction begun
                            // around them.
                            result = objContentManager.SetProperty(strId, parameters);
                            // Audited after success, naming the resolved Id rather than the
                            // original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + strId + ")：" + strNewLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after a successful update.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for the list-condition update.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Conditions and update pairs are both rendered for the text log.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates affected rows across the loop below.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // No transaction is begun in this overload, unlike the two overloads
                            // that take a name and a values array.
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // GetProperties returns every matching Id, and each one is updated and
                            // audited separately in the loop.
                            string[] strIds = objContentManager.GetProperties(whereParameters, TicketBuPiaoEntity.FieldId);
                            // An empty Id array skips the loop and the method returns 0.
                            foreach (var strId in strIds)
                            {
                                // Change description built per Id, right before that Id's update.
                                string strNewLog = objContentManager.GetUpdateLog(strId, parameters);
                                // Affected rows are summed; for example three matched Ids each
                                // updating one row return 3.
                                result += objContentManager.SetProperty(strId, parameters);
                                // One audit entry per Id, written right after that Id's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(),
                                "更新(id:" + strId + ")：" + strNewLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after all Ids were processed.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件名称</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Start marker for the name/values update of one pair.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join; the log shows the condition as name:values.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates affected rows over every resolved Id.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and all
                            // updates run within one transaction on the business connection.
                            dbHelperBusiness.BeginTransaction();
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Ids of the rows whose name column matches any of values are
                            // collected by the manager.
                            string[] strIds = objContentManager.GetProperties(name, values, TicketBuPiaoEntity.FieldId);
                            foreach (var strId in strIds)
                            {
                                // This overload updates a single key/value pair per row, using the
                                // KeyValuePair overloads of GetUpdateLog and SetProperty.
                                string strNewLog = objContentManager.GetUpdateLog(strId, parameter);
                                // Affected rows are summed across Ids, as in the list-condition
                                // overload.
                                result += objContentManager.SetProperty(strId, parameter);
                                // Audit rows go through dbHelper, which has no transaction begun
                                // in this method, so a rollback on the business connection does
                                // not cover them.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(),
                                "更新(id:" + strId + ")：" + strNewLog);
                            }
                            // Commit happens only after every Id has been updated and audited.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            // Rollback runs before the exception is logged and rethrown, so the
                            // business changes are abandoned first.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">条件名称</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for the name/values update of several pairs.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null here for string.Join; name may be null in the log, but
            // ToLower below would then throw.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates affected rows over every Id in strIds.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // Transaction begun before Ids are resolved, so any lookup below
                            // shares it.
                            dbHelperBusiness.BeginTransaction();
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            string[] strIds = null;
                            // When name is id in any letter case, such as "Id" or "ID", the values
                            // are taken as the Ids directly and no lookup query runs; any other
                            // name is resolved to Ids through GetProperties.
                            if (name.ToLower() != "id")
                                strIds = objContentManager.GetProperties(name, values, TicketBuPiaoEntity.FieldId);
                            else
                                strIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Example: name "ID" with values {7, 9} gives strIds {"7", "9"} and
                            // two updates; a null element stays null and is passed on as such.
                            foreach (var strId in strIds)
                            {
                                // Change description built per Id before its update.
                                string strNewLog = objContentManager.GetUpdateLog(strId, parameters);
                                // Each update applies the whole list of pairs to that Id, and the
                                // counts are summed.
                                result += objContentManager.SetProperty(strId, parameters);
                                // One audit entry per Id, written on the user-center connection
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(),
                                "更新(id:" + strId + ")：" + strNewLog);
                            }
                            // Commit after every Id has been processed; any exception before this
                            // point leads to the rollback below.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            // Rollback has already run when the exception is logged here.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">Ids表</param>
        /// <param name="updateField">更新属性字段名称</param>
        /// <param name="updateValues">更新属性字段对应的字段值表</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Start marker for the positional batch update by Id.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids and updateValues must both be non-null for the string.Join calls in this log
            // line.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of affected rows over all pairs.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is audited before any work, and per-row entries follow inside
                    // the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The arrays pair by position, so a length mismatch is rejected before
                            // any update; for example three ids with two values throws here.
                            if (ids.Length != updateValues.Length)
                            {
                                // Built here rather than thrown by the framework, so its message
                                // states that the two arrays differ in count.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed.
                            dbHelperBusiness.BeginTransaction();
                            // intIndex walks updateValues in step with the foreach over ids:
                            // ids[0] gets updateValues[0], ids[1] gets updateValues[1], and so on.
                            int intIndex = 0;
                            foreach (string strId in ids)
                            {
                                // Each row receives exactly one field, updateField, set to its own
                                // paired value.
                                string strNewLog = objContentManager.GetUpdateLog(strId, new KeyValuePair<string, object>(updateField, updateValues[intIndex]));
                                // Counts from each single-field update are summed into result.
                                result += objContentManager.SetProperty(strId, new KeyValuePair<string, object>(updateField, updateValues[intIndex]));
                                // One audit entry per Id with the prepared change description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + strId + ")：" + strNewLog);
                                // Advanced after the audit so the next id reads the next value.
                                intIndex++;
                            }
                            // Commit only after all pairs were updated.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            // Logged after the rollback, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// Updates updateField row by row, matching on the code column instead of Id, inside one
        /// business transaction. There is no length check here: updateValues needs at least as many
        /// entries as codes, a shorter array throws IndexOutOfRangeException inside the
        /// transaction, and extra values are ignored.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Start marker for the positional batch update by code.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues must be non-null for the string.Join calls.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Sum of affected rows over all codes.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Transaction begun before the first update, so every code's update
                            // belongs to it.
                            dbHelperBusiness.BeginTransaction();
                            // Index into updateValues kept in step with the foreach over codes;
                            // codes {"A", "B"} with values {"1", "2"} set A to 1 and B to 2.
                            int intIndex = 0;
                            foreach (string strCode in codes)
                            {
                                // Uses the condition-based SetProperty with Code = strCode; which
                                // rows a code selects is left to the manager, and the returned
                                // count is added to result.
                                result += objContentManager.SetProperty(
                                    new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldCode, strCode),
                                    new KeyValuePair<string, object>(updateField, updateValues[intIndex]));

                                // No update-log text is built here; the audit entry records the
                                // raw code, field and value instead.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + strCode + ")，" +
                                    "字段（" + updateField + "）：" + updateValues[intIndex]);
                                // Advanced after the audit so the next code pairs with the next
                                // value.
                                intIndex++;
                            }
                            // Commit after all codes were processed.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            // Logged after the rollback, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 取属性数组

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 取得属性数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">属性名称</param>
        /// <param name="values">属性值</param>
        /// <param name="targetField">返回字段名称</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Start marker for the column-array read by value list.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join in the log line.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Holds the array returned by the manager.
            string[] resultValues;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The manager matches fieldName against values and returns the
                            // targetField column as an array, which goes back to the caller
                            // unchanged.
                            resultValues = objContentManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Elapsed time recorded only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValues;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 取得属性数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">返回字段名称</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Start marker for the column-array read by condition list.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Condition list rendered only for the text log.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] resultValues;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Every row meeting the conditions contributes a value to the returned
                            // array of targetField.
                            resultValues = objContentManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return resultValues;
        }
        #endregion
        #endregion

        #region 新增
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>Id标识</returns>
        public string Add(BaseUserInfo userInfo, TicketBuPiaoEntity entity, out string statusCode,out string statusMessage)
        {
            // Start marker for the single insert.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the method name is logged; entity contents are not written to the text log.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty until AddEntity returns the new row's Id.
            string result = string.Empty;
            // statusCode is cleared up front; statusMessage is assigned only on the success path,
            // which the compiler accepts because every failure path throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DotNet.Utilities.DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The insert needs no audit entry beforehand, so the business
                            // connection is opened straight after the user-center one.
                            dbHelperBusiness.Open(BusinessDbConnection);

                            DotNet.Business.OneCard.TicketBuPiaoManager objContentManager = new DotNet.Business.OneCard.TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // AddEntity's return value is taken as the new Id and also goes into
                            // the audit entry.
                            result = objContentManager.AddEntity(entity);
                            // The status code is fixed to OKAdd once AddEntity returns without
                            // throwing; no other status is produced here.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for the code is looked up by the manager.
                            statusMessage = objContentManager.GetStateMessage(statusCode);
                            // Audit written only after a successful insert.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after a successful insert.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的记录数</returns>
        public int Update(BaseUserInfo userInfo, TicketBuPiaoEntity entity, out string statusCode, out string statusMessage)
        {
            // Start marker for the single update.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Affected-row count from UpdateEntity.
            int result = 0;
            statusCode = string.Empty;
            // Holds the change description, filled before the update runs.
            string strNewLog=string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            DotNet.Business.OneCard.TicketBuPiaoManager objContentManager = new DotNet.Business.OneCard.TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The description is taken from the entity before UpdateEntity is
                            // called.
                            strNewLog = objContentManager.GetUpdateLog(entity);
                            // No transaction is begun for the single-entity update.
                            result = objContentManager.UpdateEntity(entity);
                            // OKUpdate is set whenever UpdateEntity returns, including when it
                            // reports 0 affected rows.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objContentManager.GetStateMessage(statusCode);
                            // Audit entry written after the update, combining the entity Id with
                            // the prepared description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strNewLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after a successful update.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 删除
        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">记录Id</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Start marker for marking one row deleted by id.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Affected-row count from the manager.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry precedes the update here, so it is recorded even if
                    // SetDeleted then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The second argument is passed as false; its effect is defined by the
                            // manager.
                            result = objContentManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Start marker for marking rows deleted by one condition.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, since ToString is called on it here and again in
            // the audit entry.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the update, with the condition written as Key=Value.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Calls the manager's single-condition SetDeleted without the extra
                            // false argument that the id and list overloads pass.
                            result = objContentManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Start marker for marking rows deleted by a condition list.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before the update, with the same rendered condition text as the log
                    // line.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // The whole condition list goes to the manager in one call, again with
                            // false as the second argument.
                            result = objContentManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for marking rows deleted by code.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit before the update in this overload.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Reuses the single-condition SetDeleted with Code = code.
                            result = objContentManager.SetDeleted(new KeyValuePair<string, object>(TicketBuPiaoEntity.FieldCode, code));
                            // Audit after success, unlike the id, condition and condition-list
                            // overloads, which audit before.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 批量
        #region 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的记录数</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketBuPiaoEntity[] entities, out string statusCode,out string statusMessage)
        {
            // Start marker for the batch insert.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the Id of the most recent insert; each loop pass overwrites it, so three
            // entities return only the third Id and an empty array returns string.Empty.
            string result = string.Empty;
            // Cleared first; set to OKAdd only after the loop completes.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // All inserts share one business transaction, so a failure on any
                            // entity leads to RollbackTransaction on that connection.
                            dbHelperBusiness.BeginTransaction();
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // entities must be non-null; a null array throws inside the try, which
                            // rolls back and rethrows.
                            foreach (TicketBuPiaoEntity entity in entities)
                            {
                                // Each AddEntity result replaces the previous one in result.
                                result = objContentManager.AddEntity(entity);
                                // One audit entry per inserted entity, carrying its own Id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // OKAdd is set even when entities is empty and nothing was inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = objContentManager.GetStateMessage(statusCode);
                            // Commit follows the status assignment; a failing commit still reaches
                            // the catch below.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketBuPiaoEntity[] entities, out string statusCode,out string statusMessage)
        {
            // Start marker for the batch update.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sum of affected rows over all entities.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            // All updates share one business transaction.
                            dbHelperBusiness.BeginTransaction();
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Reused for each entity's description inside the loop.
                            string strNewLog = string.Empty;
                            foreach (TicketBuPiaoEntity entity in entities)
                            {
                                // Description taken from each entity before its own update.
                                strNewLog = objContentManager.GetUpdateLog(entity);
                                // Row counts accumulate; for example two entities each updating
                                // one row return 2.
                                result += objContentManager.UpdateEntity(entity);
                                // One audit entry per entity with its Id and description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + strNewLog);
                            }
                            // OKUpdate is set once the loop finishes, including for an empty
                            // array.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objContentManager.GetStateMessage(statusCode);
                            // Commit after every entity was updated and audited.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">ids</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Start marker for the batch mark-deleted by ids.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must be non-null for string.Join in the log line.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audited before any change, listing all requested ids.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Transaction begun just before the single manager call.
                            dbHelperBusiness.BeginTransaction();
                            // All ids go to the manager in one call within the transaction, with
                            // false as the second argument.
                            result = objContentManager.SetDeleted(ids, false);
                            // Committed right after the manager call returns.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed after the commit.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量按编号置删除
        /// <summary>
        /// 批量按编号置删除
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Start marker for the batch mark-deleted by codes.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes must be non-null for string.Join in the log line.
            DotNet.Utilities.LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the try blocks so it holds the resolved Ids across the steps below.
            string[] strIds = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(BusinessDbConnection);
                            TicketBuPiaoManager objContentManager = new TicketBuPiaoManager(dbHelperBusiness, userInfo);
                            // Codes are first converted to Ids through GetProperties, before the
                            // transaction begins, so the lookup is not part of it.
                            strIds = objContentManager.GetProperties(TicketBuPiaoEntity.FieldCode, codes, TicketBuPiaoEntity.FieldId);
                            // The transaction covers only the mark-deleted call below.
                            dbHelperBusiness.BeginTransaction();
                            // The resolved Ids, not the codes, are handed to the manager, again
                            // with false as the second argument.
                            result = objContentManager.SetDeleted(strIds, false);
                            dbHelperBusiness.CommitTransaction();
                            // Audit after commit, listing the resolved Ids rather than the
                            // original codes.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", strIds));
                        }
                        catch (Exception ex)
                        {
                            //事务回滚
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    //集中预处理异常后抛出。
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Timing closed on success.
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion
    }
}
