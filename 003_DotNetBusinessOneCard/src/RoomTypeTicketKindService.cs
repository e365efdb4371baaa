/*
 * Wraps RoomTypeTicketKindManager and DbLogic in service methods that read, page, update, flag as
 * deleted and batch-process room type ticket kind rows. Every method follows one sequence: start a
 * debug marker, write a text log line, open a user-center connection used for audit and exception
 * logging, open a separate business connection, build a manager on it, do the work, close both
 * connections in finally blocks, then end the debug marker. Connections and managers are created
 * per call and never outlive it, so instances share only the service label and two connection
 * strings. SetProperty by name and values, SetBatchProperties, SetBatchPropertiesByCode and the
 * Batch methods run their writes in a business-database transaction; audit entries go through the
 * user-center helper, which is outside it.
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
    /// 房型票种信息服务。
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RoomTypeTicketKindService : MarshalByRefObject, IRoomTypeTicketKindService, IRoomTypeTicketKindServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager.Instance.Add call and spliced
        /// into each LogUtil text line, so changing it changes how this class's audit rows and log
        /// lines are identified.
        /// </summary>
        private string serviceName = "RoomTypeTicketKind";
        /// <summary>
        /// Captured from BaseSystemInfo once, when the instance is constructed, because readonly
        /// field initializers run at construction; a later change to
        /// BaseSystemInfo.UserCenterDbConnection is not seen by an existing instance. The helper
        /// opened with it is used only for audit entries and exception logging, never for ticket
        /// kind data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Captured at construction in the same way; every manager and DbLogic call in this class
        /// runs on a helper opened with this string. The database type, by contrast, is read from
        /// BaseSystemInfo.BusinessDbType on each call.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

         #region 数据表 方法

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表（id,code,fieldName,sortCode）。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">字段数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that EndDebug needs at the end of the method;
            // because exceptions are rethrown, a failed call leaves the method before EndDebug is
            // reached.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Written before any connection opens, so the request is logged to the text log even
            // when opening fails. String.Join builds the condition text, e.g. fieldName Code with
            // values [A, B] logs "Code in (A,B)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Placeholder that carries the entity's table name; on success it is replaced by the
            // manager's result, and on failure it is never returned because the exception
            // propagates.
            DataTable dt = new DataTable(RoomTypeTicketKindEntity.TableName);
            // The user-center helper is created and opened first and disposed last, so it stays
            // open for the inner catch block to log exceptions raised while the business helper is
            // in use.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query runs, so it is recorded even
                    // when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // A second, independent helper for the business database; both helpers come
                    // from DbHelperFactory on every call, so concurrent calls never share a
                    // connection.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Passes the entity's sort-code field as the ordering, so rows whose
                            // fieldName value is in values come back ordered by it; this overload
                            // gives the caller no way to choose another order.
                            dt = roomTypeTicketKindManager.GetDataTable(fieldName, values, RoomTypeTicketKindEntity.FieldSortCode);
                            // Reset after the manager call so the returned table carries the
                            // entity's table name whatever name the manager gave it.
                            dt.TableName = RoomTypeTicketKindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception here is logged, rethrown, caught again by the outer
                            // catch and logged there too, so one business-side failure produces
                            // two LogException calls.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw;
                            // the enclosing using then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, which happen before the inner try begins, as well as anything
                    // rethrown from the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs after the inner finally has already closed the business connection, so
                    // connections are released in the reverse order of opening.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped; it pairs with StartDebug through the value
            // StartDebug returned.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField, string whereSql, string sort)
        /// <summary>
        /// 获取数据表。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件，不包含Where ，如：Id in (1, 2, 5) and Name like '测试%'。</param>
        /// <param name="sort">排序，不包含Order By，如：Code Desc, SortCode Asc</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same debug-marker pairing as the other methods: EndDebug at the end runs only when
            // the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs selectField, whereSql and sort exactly as received, before the empty-sort
            // default below is applied, so a blank sort appears blank in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code field, e.g. sort "" becomes
            // RoomTypeTicketKindEntity.FieldSortCode; an explicit value such as "Code Desc,
            // SortCode Asc" is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RoomTypeTicketKindEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(RoomTypeTicketKindEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry precedes the query, so a query that fails still leaves an
                    // audit row for the request.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // whereSql is handed to the manager as a text fragment without the
                            // WHERE keyword, as the parameter doc describes; this method does not
                            // inspect or alter it.
                            dt = roomTypeTicketKindManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed after the manager call for the same reason as in the first
                            // overload, so callers can rely on the table name.
                            dt.TableName = RoomTypeTicketKindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch when rethrown.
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
            // Skipped on failure because the exception leaves the method before this point.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表（参数）。
        /// </summary>
        /// <param name="parameters">条件参数对</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序，不包含Order By，如：Code Desc, SortCode Asc</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Debug marker taken first, before logging or connecting.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString flattens the condition pairs into one string only for the log
            // line; the pairs themselves go to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Empty or null sort falls back to the sort-code field, as in the other GetDataTable
            // overloads.
            if (string.IsNullOrEmpty(sort))
            {
                sort = RoomTypeTicketKindEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(RoomTypeTicketKindEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry is written before the business connection opens, so it exists
                    // even if the query fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Argument order differs from this method's signature: the manager
                            // receives selectField first, then parameters, then sort.
                            dt = roomTypeTicketKindManager.GetDataTable(selectField, parameters, sort);
                            // Table name reset so every GetDataTable overload returns a table
                            // named after the entity.
                            dt.TableName = RoomTypeTicketKindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then logged again by the outer catch after the rethrow.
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
            // Only reached on success; failures skip it.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #endregion

        #region 分页数据表 方法
        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取数据表（分页）。
        /// </summary>
        /// <param name="recordCount">记录总数（out）</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">起始页号</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Start value kept for EndDebug at the end of the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is written into the log text; pageSize and group are left out.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder replaced by DbLogic's page on success.
            DataTable dt = new DataTable(RoomTypeTicketKindEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the page query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Bypasses the manager and calls DbLogic directly with the table name
                            // and the Id field as the key column. Unlike the GetDataTable
                            // overloads, an empty sort is passed on unchanged here. recordCount is
                            // assigned only by this call, and C# requires an out parameter to be
                            // set before a normal return, so every successful return has passed
                            // through it.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount, RoomTypeTicketKindEntity.TableName, RoomTypeTicketKindEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the page table carries the entity's table name like the
                            // other table results.
                            dt.TableName = RoomTypeTicketKindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch after rethrow.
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
            // Skipped whenever the page query throws.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion
        #endregion

        #region 获取实体 方法

        /// <summary>
        /// 获取实体。
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>RoomTypeTicketKindEntity</returns>
        public RoomTypeTicketKindEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start value for the EndDebug call at the end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the requested id before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and, on success, holds exactly what the manager's GetEntity returned
            // for id; the local shares the type's name, which C# permits.
            RoomTypeTicketKindEntity RoomTypeTicketKindEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the read, so a failed read still has one.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // The manager call is the only place the result is set; this method
                            // adds no check of its own on what comes back.
                            RoomTypeTicketKindEntity = roomTypeTicketKindManager.GetEntity(id);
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
            // Only reached when the read did not throw.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return RoomTypeTicketKindEntity;
        }
        #endregion

        #region public RoomTypeTicketKindEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按照编号获取实体。
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>编号对应的实体</returns>
        public RoomTypeTicketKindEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the requested code before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager's GetEntityByCode returns; its value is returned as is.
            RoomTypeTicketKindEntity RoomTypeTicketKindEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup by code.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Lookup by code is delegated entirely to the manager; no extra
                            // filtering happens here.
                            RoomTypeTicketKindEntity = roomTypeTicketKindManager.GetEntityByCode(code);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return RoomTypeTicketKindEntity;
        }
        #endregion

        #region 获取属性 方法

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取Id。
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code being resolved before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the manager call; C# definite assignment holds because every
            // path reaching the return passes through that call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the lookup, so the audit row exists even when the lookup
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Builds a single Code condition and asks the single-condition
                            // GetProperty overload for the Id column; GetNameByCode uses the same
                            // condition with the Name column as target.
                            result = roomTypeTicketKindManager.GetProperty(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldCode, code), RoomTypeTicketKindEntity.FieldId);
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
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取名称。
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code and the target column before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Same Code condition as GetIdByCode, but the Name column is returned.
                            result = roomTypeTicketKindManager.GetProperty(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldCode, code), RoomTypeTicketKindEntity.FieldName);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据Id获取名称。
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id and target column before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Same lookup shape as GetNameByCode, but keyed on the Id column, so
                            // it returns the name of the row whose Id equals the given value.
                            result = roomTypeTicketKindManager.GetProperty(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldId, Id), RoomTypeTicketKindEntity.FieldName);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据指定列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>指定列数据</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id and the requested column before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Wraps id in an Id condition pair; targetField is passed as given, so
                            // the caller chooses which column's value comes back as text.
                            result = roomTypeTicketKindManager.GetProperty(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldId, id), targetField);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据条件获取指定列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>指定列数据</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition is logged as Key=Value using the value's text, e.g. a pair (Code,
            // "A01") logs "Code=A01".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // The caller's pair is passed straight through, so any column can
                            // serve as the condition.
                            result = roomTypeTicketKindManager.GetProperty(parameter, targetField);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 根据条件获取指定列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>指定列数据</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // All condition pairs are flattened with ParametersToString for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Every pair in parameters forms the condition; the method returns a
                            // single string, so which value comes back when several rows match is
                            // left to the manager.
                            result = roomTypeTicketKindManager.GetProperty(parameters, targetField);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 设置属性 方法

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据编号更新指定列的值。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id and the new values before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless SetProperty returns a count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, but written to only after the update, because the audit entry
                    // needs the change text built below.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // GetUpdateLog is called before the write, so whatever it reads comes
                            // from the row as it stood before SetProperty changed it; moving it
                            // after the update would change what it sees.
                            string sqlModify = roomTypeTicketKindManager.GetUpdateLog(id, parameters);
                            // No transaction is begun in this overload; if the audit write below
                            // throws after this returned, nothing in this method reverses the
                            // update.
                            result = roomTypeTicketKindManager.SetProperty(id, parameters);
                            // Written only after a successful update, with the id and the change
                            // text, so a failed update leaves no audit entry from this call.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + sqlModify);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件更新列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">列参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both the condition pair and the new values are flattened for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Stays 0 unless the update runs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, used for the audit entry after the update.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Resolves the condition to a single Id string through GetProperty, so
                            // only that one row is updated even when several rows match;
                            // SetProperty03 instead updates every matching Id.
                            string id = roomTypeTicketKindManager.GetProperty(whereParameter, RoomTypeTicketKindEntity.FieldId);
                            // Change text for the resolved id is taken before the write.
                            string sqlModify = roomTypeTicketKindManager.GetUpdateLog(id, parameters);
                            // The update is by resolved Id, not by the original condition.
                            result = roomTypeTicketKindManager.SetProperty(id, parameters);
                            // Audit text names the resolved Id, not the condition the caller
                            // passed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + sqlModify);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件更新列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">更新列参数列表</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the condition list and the new values before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the row counts of every id updated below; stays 0 when the condition
            // matches nothing.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, used for one audit entry per updated id.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Collects every matching Id, so the loop below updates each matching
                            // row rather than only one.
                            string[] ids = roomTypeTicketKindManager.GetProperties(whereParameters, RoomTypeTicketKindEntity.FieldId);
                            // Each id gets its change text, its update and its audit entry, in
                            // that order; with ids [3, 8] the result is the rows changed for 3
                            // plus those changed for 8.
                            foreach (var id in ids)
                            {
                                // Change text is built before the write for the same reason as in
                                // SetProperty01.
                                string sqlModify = roomTypeTicketKindManager.GetUpdateLog(id, parameters);
                                // No transaction is begun in this overload, so nothing here
                                // reverses earlier ids' updates when a later id throws.
                                result += roomTypeTicketKindManager.SetProperty(id, parameters);
                                // One audit entry per id, each written after that id's update
                                // succeeded.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlModify);
                            }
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 根据条件更新列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">参数值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // values are joined for the log line, e.g. name Code with values {A, B} logs
            // "Code:A,B".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
            // Sum of all per-id updates made inside the transaction.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business connection and used for one audit entry per
                    // updated id.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Begun before the Id lookup, so the lookup and every update run
                            // inside the same transaction.
                            dbHelper.BeginTransaction();
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Collects the Ids of rows whose name column holds any of values.
                            string[] ids = roomTypeTicketKindManager.GetProperties(name, values, RoomTypeTicketKindEntity.FieldId);
                            // For each resolved id: change text, update, audit entry.
                            foreach (var id in ids)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty
                                // because only one column changes.
                                string sqlModify = roomTypeTicketKindManager.GetUpdateLog(id, parameter);
                                // Each id's affected-row count is added to the total.
                                result += roomTypeTicketKindManager.SetProperty(id, parameter);
                                // These audit entries go through the user-center helper, on which
                                // no transaction is begun, so they are not part of the business
                                // transaction and remain if it rolls back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlModify);
                            }
                            // Committed only after every id has been updated; until then the
                            // updates are held in the open transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this call, then the exception is
                            // logged and rethrown.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件更新列。
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">参数值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Same log layout as SetProperty04, with the full list of new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Sum of the per-id update counts.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business connection, used for per-id audit entries.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // --开始事务。
                            dbHelper.Open(this.BusinessDbConnection);
                            // Begun before the Id resolution, so lookup and updates share one
                            // transaction.
                            dbHelper.BeginTransaction();
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // -- 执行业务逻辑。
                            // -- 先获取主键。
                            string[] ids = null;
                            // ToLower makes the column check case-insensitive, so "Id", "ID" and
                            // "id" all skip the lookup and use values as the ids directly, each
                            // converted to text with null kept as null, e.g. {12, "15", null}
                            // becomes ["12", "15", null]; any other column name is resolved to Ids
                            // through GetProperties.
                            if (name.ToLower() != "id") ids = roomTypeTicketKindManager.GetProperties(name, values, RoomTypeTicketKindEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // -- 然后设置日志并更新参数值。
                            foreach (var id in ids)
                            {
                                // Change text for this id, built before the write.
                                string sqlModify = roomTypeTicketKindManager.GetUpdateLog(id, parameters);
                                // Each id's count is added; with two ids each changing one row,
                                // result ends at 2.
                                result += roomTypeTicketKindManager.SetProperty(id, parameters);
                                // Per-id audit entry, outside the business transaction like the
                                // others.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + sqlModify);
                            }
                            // -- 提交事务。
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates made in this call before logging and rethrowing.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置属性值。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">数据表主键Id数组</param>
        /// <param name="updateField">需要更新的字段</param>
        /// <param name="updateValues">需要更新的值的数组</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id list and the value list before connecting, e.g. ids [a, b] and values
            // [x, y] appear as "a,b" and "x,y".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // Sum over all paired updates.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    //记录Log到日志库中
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // An opening audit entry is written before any update, followed by one entry
                    // per id inside the loop; the opening entry remains whether or not the call
                    // succeeds.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Built before the length check, on the business helper that the
                            // transaction is begun on below.
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match; with 3 ids and 2 values the call throws here before any
                            // update is attempted.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exNotEquals = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exNotEquals);
                                throw exNotEquals;
                            }
                            // Begun only after the length check passed.
                            dbHelper.BeginTransaction();
                            // Index into updateValues, advanced in step with the foreach over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The i-th id is paired with the i-th value, e.g. ids [a, b],
                                // values [x, y], updateField Status gives a:Status=x and
                                // b:Status=y; the change text is built before that id's update.
                                string strModify = roomTypeTicketKindManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Single-column update for this id; its count is added to the
                                // total.
                                result += roomTypeTicketKindManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // 更新日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + strModify);

                                // Keeps i aligned with the next id.
                                i++;
                            }
                            // Committed only after every pair was updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all pairs updated so far in this call.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 根据编号批量设置属性值。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">需要更新的字段</param>
        /// <param name="updateValues">需要更新的值的数组</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the codes and values before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // Sum over all per-code updates.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No opening audit entry here; entries are written per code inside the loop.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Built on dbHelper, the helper the transaction is begun on next.
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Begun after the manager is built but before any update.
                            dbHelper.BeginTransaction();
                            // Index into updateValues; the code at position i pairs with
                            // updateValues[i], so updateValues needs at least as many entries as
                            // codes.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by a Code condition directly instead of resolving Ids
                                // first, and builds no GetUpdateLog text; the audit entry records
                                // the code, field and new value instead.
                                result += roomTypeTicketKindManager.SetProperty(new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // 更新日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

                                // Keeps i aligned with the next code.
                                i++;
                            }
                            // Committed only after every code was processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every per-code update made in this call.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 取多个属性值 方法

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 根据条件取列数组。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字符串数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the IN-style condition and target column, e.g. "Code in (A,B)" with target Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only by the manager call.
            string[] strs;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Returns the targetField values of rows whose fieldName value is in
                            // values, as the manager produces them.
                            strs = roomTypeTicketKindManager.GetProperties(fieldName, values, targetField);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strs;
        }

        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 根据条件列取数据列数组。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">返回字段</param>
        /// <returns>数据列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the flattened condition list and the target column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only by the manager call.
            string[] strs;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry precedes the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // All pairs in whereParameters form the condition; the array comes
                            // back from the manager as is.
                            strs = roomTypeTicketKindManager.GetProperties(whereParameters, targetField);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return strs;
        }
        #endregion

        #endregion

        #region 更新数据 方法

        #region public string Add(BaseUserInfo userInfo, RoomTypeTicketKindEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增数据。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name='statusCode'>状态号</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, RoomTypeTicketKindEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entity's contents are not written to the text
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Empty until AddEntity returns the new key.
            string result = string.Empty;
            // out parameters must be assigned before a normal return; statusMessage is set only on
            // the success path, which C# accepts because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, used for the audit entry written after the add.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // AddEntity's return value is the new row's key, which becomes the
                            // method's result and appears in the audit text.
                            result = roomTypeTicketKindManager.AddEntity(entity);
                            // The success status is converted to text and then turned into a
                            // message by the manager's GetStateMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = roomTypeTicketKindManager.GetStateMessage(statusCode);
                            // Written only after the add succeeded, carrying the new key.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, RoomTypeTicketKindEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体数据。
        /// </summary>
        /// <param name='userInfo'>登录用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name='statusCode'>状态号</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, RoomTypeTicketKindEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged here; the change text goes to the audit entry
            // instead.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Filled before the update and used in the audit text.
            string sqlModify = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, used for the audit entry written after the update.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // GetUpdateLog runs before UpdateEntity; reversing them would build
                            // the change text after the row has already been written.
                            sqlModify = roomTypeTicketKindManager.GetUpdateLog(entity);
                            // Returns the affected-row count, which is the method's result.
                            result = roomTypeTicketKindManager.UpdateEntity(entity);
                            // Status text and message are set only after the update returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = roomTypeTicketKindManager.GetStateMessage(statusCode);
                            // Written only after a successful update; entity.Id identifies the row
                            // in the audit text.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + sqlModify);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region 设置删除状态 方法

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置删除状态。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">对象主键Id</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the id before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Stays 0 unless the manager call runs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the business call, so an audit entry exists even when setting
                    // the deletion state then fails; SetDeletedByCode writes its entry afterwards
                    // instead.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // The manager's affected-row count becomes the result.
                            result = roomTypeTicketKindManager.SetDeleted(id);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态。
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition is logged as Key=Value using the value's text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Stays 0 unless the manager call runs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry with the same Key=Value text, written before the business call.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // The caller's single pair is passed to the manager unchanged as the
                            // condition.
                            result = roomTypeTicketKindManager.SetDeleted(parameter);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置删除状态（根据条件）。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the flattened condition list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager call runs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit entry written before the business call, with the same flattened
                    // condition text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // All pairs are passed to the manager as the condition in one call.
                            result = roomTypeTicketKindManager.SetDeleted(parameters);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号置删除状态。
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the code before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Stays 0 unless the manager call runs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, used only after the business call succeeds.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Wraps the single Code condition in a one-element array, so the
                            // manager's array overload of SetDeleted is used.
                            result = roomTypeTicketKindManager.SetDeleted(new KeyValuePair<string, object>[]{
                                new KeyValuePair<string, object>(RoomTypeTicketKindEntity.FieldCode, code) });
                            // Written after the business call, unlike the other SetDeleted
                            // methods, so a failed call leaves no audit entry from this Add.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion
        #endregion

        #region 批量更新数据 方法

        #region public string BatchAdd(BaseUserInfo userInfo, RoomTypeTicketKindEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增数据，返回 Id 主键。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name='statusCode'>状态号</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>最后新增实体的主键Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, RoomTypeTicketKindEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only the method name is logged; the entities are not written to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each loop pass, so the method returns only the key of the last entity
            // added; with an empty array it stays empty.
            string result = string.Empty;
            // Assigned first so the out parameter has a value on every path.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Begun before the manager is built, so every add in the loop runs
                            // inside it.
                            dbHelper.BeginTransaction();
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Entities are added in array order, each followed by its own audit
                            // entry with its key.
                            foreach (RoomTypeTicketKindEntity entity in entities)
                            {
                                result = roomTypeTicketKindManager.AddEntity(entity);
                                // Per-entity audit entries go through the user-center helper and
                                // are not part of the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop even when entities is empty, so an empty batch
                            // still reports the add status and commits.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = roomTypeTicketKindManager.GetStateMessage(statusCode);
                            // Commit comes after the status message is built, so a failure in
                            // GetStateMessage rolls back all the adds.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every add made in this call before logging and rethrowing.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, RoomTypeTicketKindEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体数据。
        /// </summary>
        /// <param name='userInfo'>登录用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name='statusCode'>状态号</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, RoomTypeTicketKindEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sum of UpdateEntity results over all entities; 0 for an empty array.
            int result = 0;
            // Assigned first so the out parameter has a value on every path.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Begun before the loop, so all updates share one transaction.
                            dbHelper.BeginTransaction();
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            foreach (RoomTypeTicketKindEntity entity in entities)
                            {
                                // Change text for this entity is built before its update.
                                string sqlModify = roomTypeTicketKindManager.GetUpdateLog(entity);
                                // Each entity's count is added, e.g. three entities each changing
                                // one row give 3.
                                result += roomTypeTicketKindManager.UpdateEntity(entity);
                                // Per-entity audit entry, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + sqlModify);
                            }
                            // Status is set after the loop, even for an empty array.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = roomTypeTicketKindManager.GetStateMessage(statusCode);
                            // Committed only after every entity and the status message succeeded.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this call.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置删除标志。
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs all ids joined by commas before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            // Stays 0 unless the manager call runs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // One audit entry listing all ids, e.g. "Id：1,2,3", is written before the
                    // transaction starts, so it remains when the update is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // The transaction covers only the single manager call that handles all
                            // ids.
                            dbHelper.BeginTransaction();
                            // The whole ids array goes to the manager in one call, and its
                            // combined affected-row count becomes the result.
                            result = roomTypeTicketKindManager.SetDeleted(ids);
                            // Committed right after the single manager call.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the flagging of all ids.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 根据编号批量设置删除标志。
        /// </summary>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the codes joined by commas before connecting.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Stays 0 unless the manager call runs.
            int result = 0;
            // Filled from the code lookup and reused for both the update and the audit text.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, used only after the commit.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            RoomTypeTicketKindManager roomTypeTicketKindManager = new RoomTypeTicketKindManager(dbHelper, userInfo);
                            // Codes are translated to Ids before the transaction begins, so this
                            // lookup is not part of it.
                            ids = roomTypeTicketKindManager.GetProperties(RoomTypeTicketKindEntity.FieldCode, codes, RoomTypeTicketKindEntity.FieldId);
                            // Begun after the lookup, covering only the update.
                            dbHelper.BeginTransaction();
                            // The resolved Ids, not the codes, are passed to the manager's array
                            // overload.
                            result = roomTypeTicketKindManager.SetDeleted(ids);
                            // Committed before the audit entry is written.
                            dbHelper.CommitTransaction();
                            // Lists the resolved Ids rather than the codes, and is written only
                            // after the commit succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the update when it or anything after the transaction
                            // began throws.
                            dbHelper.RollbackTransaction();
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
            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion
    }
}
