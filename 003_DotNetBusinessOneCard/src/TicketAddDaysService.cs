/*
 * Serves the TicketAddDays rows to remote callers, with every operation following one pattern.
 * Each call starts a debug timer, writes a text log line and opens a user-center helper that
 * carries operation and exception logs. It then opens a business helper, where a
 * TicketAddDaysManager (or DbLogic for paging) does the actual read or write. Both helpers are
 * created, opened and closed within each call, so no connection or manager outlives it. Errors are
 * logged through BaseExceptionManager and rethrown, multi-row writes commit or roll back one
 * business transaction, and EndDebug runs only when a call succeeds.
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
    /// IncludeExceptionDetailInFaults makes WCF put the details of an unhandled exception into the
    /// fault sent to the client, so the exceptions every method below rethrows reach callers with
    /// their messages. Deriving from MarshalByRefObject lets an instance be used across
    /// application-domain boundaries by reference instead of being copied.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketAddDaysService : MarshalByRefObject, ITicketAddDaysService, ITicketAddDaysServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry and embedded in each
        /// WriteLog line, so operation logs written by this class can be grouped or filtered by it.
        /// </summary>
        private string serviceName = "TicketAddDays";

        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when the instance is
        /// constructed, and reused by every call on that instance. In this class the user-center
        /// connection is used only for operation logs and exception records; the TicketAddDays rows
        /// themselves are always read and written through the business connection.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region Get

        #region GetDataTable

        #region GetDataTable 按字典获取数据表
        /// <summary>
        /// 按字典获取数据表。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="fieldName">条件字段。只允许单一字段</param>
        /// <param name="values">条件值数组，将采用 in 进行条件比对。</param>
        /// <returns>获取数据表。</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that is handed to EndDebug just before returning.
            // Because every catch rethrows, a failing call never reaches EndDebug, so only
            // successful calls get a closing debug record.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values array is joined with commas only for this text line; the query below
            // receives the array itself. With values {"A1", "B2"} the log shows "in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01"
                + "， 返回数据：*"
                + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            var result = new DataTable(TicketAddDaysEntity.TableName);
            // The user-center helper is opened first and stays open around all business work,
            // because both the operation log and any exception record are written through it. The
            // using block disposes it after the Close in finally has already run.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For reads the operation log is written before the business query runs, so an
                    // attempt is recorded in the user-center log even when the query itself then
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center block so that an
                    // exception thrown while opening or querying it can still be logged through
                    // the already open user-center helper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Rows are matched on the single fieldName column against any of the
                            // given values and always ordered by FieldSortCode; this overload
                            // offers no way to choose another order or a subset of columns.
                            result = manager.GetDataTable(fieldName, values, TicketAddDaysEntity.FieldSortCode);
                            // The name is set again on whatever table the manager returned, so
                            // callers always receive TicketAddDaysEntity.TableName. A DataTable
                            // needs a non-empty TableName to be serialized, which matters when the
                            // result crosses the service boundary.
                            result.TableName = TicketAddDaysEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception from the business block is recorded here and rethrown;
                            // the outer catch then records it again through the same helper before
                            // passing it on, so one failure produces two exception records.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally runs on success and on failure alike, and it
                            // happens before the user-center helper closes, so connections are
                            // released in the reverse order of opening.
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
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped, so the elapsed time it records always
            // belongs to a completed call.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetDataTable 按条件语句获取数据表
        /// <summary>
        /// 按条件语句获取数据表。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="selectField">返回字段(为空返回所有字段)。</param>
        /// <param name="whereSql">条件语句。</param>
        /// <param name="sort">排序字段。</param>
        /// <returns>获取数据表。</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort go into the text log as given; a null string
            // concatenates as empty, so an all-defaults call logs blank fields rather than
            // failing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02"
                + "，返回DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode before the query runs. For example
            // sort "" becomes FieldSortCode, while a non-empty column name passes through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketAddDaysEntity.FieldSortCode;
            }
            var result = new DataTable(TicketAddDaysEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The log label distinguishes this overload from the other two GetDataTable
                    // variants, which write their own numbered labels.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // whereSql is handed to the manager as condition text rather than as
                            // parameters, so it is applied as written; selectField left null asks
                            // for every column.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            result.TableName = TicketAddDaysEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetDataTable 按条件参数获取数据表
        /// <summary>
        /// 按条件参数获取数据表。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="parameters">条件参数列表。</param>
        /// <param name="selectField">返回字段(为空返回所有字段)。</param>
        /// <param name="sort">排序字段。</param>
        /// <returns>获取数据表。</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs into one string for the
            // text log only; the list itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03"
                + "，返回DT：" + selectField
                + "，条件：" + ConvertUtil.ParametersToString(parameters)
                + "，排序：" + sort);
            // Same fallback as the whereSql overload: without a sort the rows are ordered by
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketAddDaysEntity.FieldSortCode;
            }
            var result = new DataTable(TicketAddDaysEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // The condition arrives as key/value pairs rather than SQL text, and
                            // the manager builds the WHERE clause from them. The manager takes
                            // selectField first and the pairs second, the reverse of this method's
                            // own parameter order.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = TicketAddDaysEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetDataTableByPage 按条件获取分页数据表
        /// <summary>
        /// 根据条件获取一个分页数据DataTable。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="recordCount">返回记录总数。</param>
        /// <param name="pageIndex">页码。(为0时不返回分页数据列)</param>
        /// <param name="pageSize">每页显示多少条记录。</param>
        /// <param name="sort">排序字段。</param>
        /// <param name="selectField">返回字段。</param>
        /// <param name="whereSql">查询条件。</param>
        /// <param name="group">分组语句。</param>
        /// <returns>获取一个分页数据DataTable。</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort,
            int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // pageIndex is written to the text log, but pageSize and group are not, so two calls
            // differing only in page size log identically.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01"
                + "，分页取DT：" + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort
                + "，页：" + pageIndex
                );
            var result = new DataTable(TicketAddDaysEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    // Unlike every other read here, no TicketAddDaysManager is created in this
                    // block; paging goes through DbLogic working directly on the business helper.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // DbLogic pages over TableName using FieldId as the key column, with
                            // the caller's sort passed unchanged; no FieldSortCode default is
                            // applied here. It also assigns recordCount, the total count of
                            // matching records, from which callers derive the page count: 45
                            // matches with pageSize 20 make three pages, the last holding 5 rows.
                            result = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, TicketAddDaysEntity.TableName, TicketAddDaysEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            result.TableName = TicketAddDaysEntity.TableName;
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetEntity 获取TicketAddDays实体
        /// <summary>
        /// 根据条件获取一个实体。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="id">条件。</param>
        /// <returns>一个实体。</returns>
        public TicketAddDaysEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id："
                + id);
            // Starts as null and is replaced by whatever the manager returns; what comes back for
            // an id that matches no row is decided by the manager and passed to the caller
            // unchanged.
            TicketAddDaysEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Lookup by primary key; the entity is returned as built by the
                            // manager, with no further checks in this layer.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号取一个 TicketAddDaysEntity 实体。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="code">编号</param>
        /// <returns>一个实体。</returns>
        public TicketAddDaysEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code："
                + code);
            // Same null starting value as GetEntity; only the lookup column differs.
            TicketAddDaysEntity result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // The lookup runs on the code column instead of the primary key; which
                            // row is returned when codes are not unique is up to the manager.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetIdByCode 由对象编号获取对象 Id
        /// <summary>
        /// 由对象编号获取对象 Id
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="code">对象编号。</param>
        /// <returns>对象 Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                + code + "，获取 Id");
            // Left unassigned on purpose: every path out of the try either assigns it or throws,
            // so the compiler accepts the later return.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Uses the single-pair GetProperty with a condition on FieldCode and
                            // reads FieldId back, turning a code into the row's key. The string
                            // the manager returns is passed back as is.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldCode, code), TicketAddDaysEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetNameByCode 由对象编号获取对象名称
        /// <summary>
        /// 由对象编号获取对象名称
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="code">对象编号。</param>
        /// <returns>对象名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");
            string result;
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Same single-pair lookup as GetIdByCode, but the column read back is
                            // FieldName instead of FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldCode, code), TicketAddDaysEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetNameById 由对象 Id 获取对象名称
        /// <summary>
        /// 由对象 Id 获取对象名称
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="Id">对象 Id。</param>
        /// <returns>对象名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");
            string result;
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Here the condition column is FieldId and the value read is
                            // FieldName, so this is the id-to-name counterpart of GetNameByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldId, Id), TicketAddDaysEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperty 获取单一属性
        #region GetProperty(1)
        /// <summary>
        /// 获取单一属性值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="id">查询条件 Id。</param>
        /// <param name="targetField">数据列。</param>
        /// <returns>获取单一属性值。</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01"
                + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Wraps id into a FieldId condition, which makes this the same query
                            // as GetProperty(2) given that pair; targetField names the column
                            // whose value comes back.
                            result = manager.GetProperty(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperty(2)
        /// <summary>
        /// 获取单一属性值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="parameter">查询条件 键值对。</param>
        /// <param name="targetField">数据列。</param>
        /// <returns>获取单一属性值。</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02"
                + "，根据条件："
                + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Passes the caller's pair through unchanged; any column can serve as
                            // the condition, not only the key.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperty(3)
        /// <summary>
        /// 获取单一属性值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="parameters">查询条件 键值对。</param>
        /// <param name="targetField">数据列。</param>
        /// <returns>获取单一属性值。</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03"
                + "，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Every pair in parameters becomes part of the condition, and the
                            // manager returns one value of targetField as a string.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #endregion
        #endregion

        #region Set

        #region SetProperty 设置属性
        #region SetProperty(1)
        /// <summary>
        /// 根据id设置某个列的值(更新多个列)。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="id">行Id。</param>
        /// <param name="parameters">更新内容。</param>
        /// <returns>执行记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Writes have no operation log before the work; the only entry is written after the
            // update succeeds, so a failed update leaves just the exception record.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01"
                    + "，根据id设置列值(Id:" + id + ")："
                + ConvertUtil.ParametersToString(parameters));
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // The change description is computed before SetProperty runs, while
                            // the row still holds its previous values, so it can compare them with
                            // the new ones. Moving it after the update would compare the row with
                            // itself.
                            var updateLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is begun here; this single update commits on its own,
                            // and the count returned is the one the manager reports.
                            result = manager.SetProperty(id, parameters);
                            // The log text prefixes the change description with the Id, so the
                            // entry identifies which row changed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod()
                                , "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty(2)
        /// <summary>
        /// 根据条件设置某个列的值(更新多个列)。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="whereParameter">更新条件。</param>
        /// <param name="parameters">更新的列。</param>
        /// <returns>执行记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02"
                + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // The condition is first resolved to one Id with GetProperty, and only
                            // that Id is then described, updated and logged, even if
                            // whereParameter matches several rows. The count returned therefore
                            // comes from that single SetProperty call.
                            var id = manager.GetProperty(whereParameter, TicketAddDaysEntity.FieldId);
                            var updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod()
                                , "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty(3)
        /// <summary>
        /// 根据条件设置某个列的值(更新多个列)。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="whereParameters">更新条件。</param>
        /// <param name="parameters">更新的列。</param>
        /// <returns>执行记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03"
                + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // All matching Ids are collected before any row changes, and then each
                            // row gets its own change description, update and log entry in turn.
                            string[] ids = manager.GetProperties(whereParameters, TicketAddDaysEntity.FieldId);
                            // No transaction wraps this loop, so rows updated before a failing one
                            // keep their new values when the exception propagates.
                            foreach (string id in ids)
                            {
                                var updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts add up across rows: three Ids each reporting 1 give a
                                // result of 3, and an empty id array leaves the result at 0.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod()
                                    , "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty(4)
        /// <summary>
        /// 根据条件设置某个列的值(更新单个列)。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="name">更新条件列名。</param>
        /// <param name="values">更新条件值(数组)。</param>
        /// <param name="parameter">更新的列。</param>
        /// <returns>执行记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04"
                + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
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
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run inside the same business transaction; CommitTransaction
                            // is reached only after all rows are written.
                            businessDbHelper.BeginTransaction();
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Rows are selected whose name column matches any of values, and the
                            // single column/value pair in parameter is then written to each one.
                            string[] ids = manager.GetProperties(name, values, TicketAddDaysEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair overload of GetUpdateLog, matching the
                                // single-pair SetProperty that follows.
                                var updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Log entries go through the user-center helper, which is not part
                                // of the business transaction, so a rollback does not remove
                                // entries already written for earlier rows.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod()
                                    , "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every row changed so far in this call before the
                            // exception is recorded and rethrown; no partial update from this
                            // method stays committed.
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty(5)
        /// <summary>
        /// 根据条件设置某个列的值(更新多个列)。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="name">更新条件列名。</param>
        /// <param name="values">更新条件值(数组)。</param>
        /// <param name="parameters">更新的列。</param>
        /// <returns>执行记录数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05"
                + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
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
                            businessDbHelper.BeginTransaction();
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // When name equals "id" in any letter case, values are taken as Ids
                            // directly and no lookup query runs; any other name triggers a lookup
                            // of the matching Ids. Example: name "ID" with values {3, 7} gives ids
                            // {"3", "7"}. The test compares against the literal "id", not against
                            // TicketAddDaysEntity.FieldId.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, TicketAddDaysEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in ids)
                            {
                                var updateLog = manager.GetUpdateLog(id, parameters);
                                // Each Id takes the whole parameters list, so every matched row
                                // gets the same set of column values; the result sums the counts
                                // per row.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod()
                                    , "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every Id has been updated and logged, so
                            // the business side changes all rows or none.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetBatchProperties 批量设置属性
        /// <summary>
        /// 批量设置属性。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="ids">Id 数组。</param>
        /// <param name="updateField">更新字段。</param>
        /// <param name="updateValues">更新值数组，必须与 Id 顺序相对应。</param>
        /// <returns>执行记录数。</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties"
                + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other writers, a start entry is logged before any work, followed
                    // by one entry per updated row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);

                            // Pairing is checked before the transaction begins and before any
                            // write: ids[i] receives updateValues[i]. Example: three ids with two
                            // values throws here and nothing is written; the error is also
                            // recorded here before it is thrown.
                            if (ids.Length != updateValues.Length)
                            {
                                var err = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, err);
                                throw err;
                            }
                            businessDbHelper.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids, so position
                            // decides pairing: ids {"a","b"} with values {"1","2"} sets
                            // updateField to 1 on a and to 2 on b.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The pair is built twice with the same field and value: once to
                                // describe the change while the row still has its old value, and
                                // once to write it.
                                var updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod()
                                    , "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // Commit follows the last row, so either every id gets its paired
                            // value or, after a failure, none does.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量设置属性。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="codes">编号数组。</param>
        /// <param name="updateField">更新字段。</param>
        /// <param name="updateValues">更新值数组，必须与编号数组顺序相对应。</param>
        /// <returns>执行记录数。</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode"
                + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 "
                + string.Join(",", updateValues) + "）");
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);

                            // The transaction starts before the loop so that all codes are updated
                            // as one unit on the business helper.
                            businessDbHelper.BeginTransaction();

                            // Each code at position i is paired with updateValues[i], the same
                            // positional rule as in SetBatchProperties.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The code condition goes straight to the manager's
                                // condition-based SetProperty, so no Id lookup and no GetUpdateLog
                                // run here. The log entry therefore records the code, field and
                                // new value instead of a change description.
                                result += manager.SetProperty(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod()
                                    , "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }

                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region GetProperties 获取多个属性
        #region GetProperties(1)
        /// <summary>
        /// 获取多个不重复的属性值，以数组组合。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="fieldName">条件字段。</param>
        /// <param name="values">条件字段值。</param>
        /// <param name="targetField">查询返回字段。</param>
        /// <returns>获取多个不重复的属性值，以数组组合。</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The values are joined only for the log line; the array itself is what reaches the
            // manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01"
                + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Returns targetField values of the rows whose fieldName matches any
                            // of values, as a string array; the other methods here reuse the same
                            // manager call to turn codes into Ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region GetProperties(2)
        /// <summary>
        /// 获取多个属性值，以数组组合。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="whereParameters">条件字段。</param>
        /// <param name="targetField">查询返回字段。</param>
        /// <returns>获取多个属性值，以数组组合。</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02"
                + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Every pair in whereParameters forms the condition, and the values of
                            // targetField come back as an array.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion

        #region Add 增加
        /// <summary>
        /// 增加一行数据，并获取主键值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="entity">行数据的值。</param>
        /// <param name="statusCode">返回状态码。</param>
        /// <param name="statusMessage">返回状态信息。</param>
        /// <returns>返回的内容。</returns>
        public string Add(BaseUserInfo userInfo, TicketAddDaysEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty; on a successful call it holds the key returned by AddEntity.
            string result = string.Empty;
            // statusCode is cleared first; it is set to the success code only after AddEntity
            // returns without error.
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // AddEntity returns the new row's key as a string; it becomes the
                            // result and also appears in the log entry written below.
                            result = manager.AddEntity(entity);
                            // The success code is turned into a string, and GetStateMessage maps
                            // that same string to the message returned in statusMessage, so the
                            // two out values always correspond.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged only after the insert succeeded, with the new key, so a
                            // failed insert leaves only the exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod()
                                , "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region Update 更新
        /// <summary>
        /// 更新一行数据。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="entity">更新的行数据。</param>
        /// <param name="statusCode">返回状态码。</param>
        /// <param name="statusMessage">返回状态信息。</param>
        /// <returns>执行记录数。</returns>
        public int Update(BaseUserInfo userInfo, TicketAddDaysEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the helpers so that it can hold the description built before the
            // update and used in the log written after it.
            string updateLog = string.Empty;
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);

                            // The change description is built from the entity before UpdateEntity
                            // writes it, while the stored row still has its old values.
                            updateLog = manager.GetUpdateLog(entity);

                            // No transaction is used for a single update; the count returned is
                            // whatever UpdateEntity reports.
                            result = manager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns, so a failing update throws
                            // without assigning the success code.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod()
                                , "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetDeleted 置删除状态
        #region SetDeleted(1)
        /// <summary>
        /// 把指定数据置为已删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="id">删除条件 Id。</param>
        /// <returns>执行记录数。</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01"
                + "，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For deletes by Id or condition the operation log is written before the
                    // change, so an attempt is recorded even if marking the row fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod()
                        , "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // The Id goes to the manager's single-key SetDeleted, and its count is
                            // returned unchanged.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetDeleted(2)
        /// <summary>
        /// 把指定数据置为已删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="parameter">删除条件 键值对。</param>
        /// <returns>执行记录数。</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02"
                + "，条件："
                + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is logged as key=value text, both to the operation log here
                    // and to the text log above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod()
                        , "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Any column can serve as the condition; every row the manager matches
                            // on it is affected.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetDeleted(3)
        /// <summary>
        /// 把指定数据置为已删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="parameters">删除条件 键值对。</param>
        /// <returns>执行记录数。</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03"
                + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into the operation log before the
                    // change is attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod()
                        , "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // All pairs together form the condition handed to the manager.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetDeletedByCode 按编号置删除状态
        /// <summary>
        /// 按编号置指定数据为已删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="code">删除条件 编号。</param>
        /// <returns>执行记录数。</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode"
                + "，Code（" + code + "）");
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Reuses the single-pair SetDeleted with a FieldCode condition. Unlike
                            // the other SetDeleted variants, the log entry is written after the
                            // change, so a failed call leaves no operation entry, only the
                            // exception record.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod()
                                , "编号：" + code);
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #endregion
        #endregion

        #region  批量操作
        /// <summary>
        /// 增加一批具有相同数据结构的数据，并获取主键值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="entities">行数据的值。</param>
        /// <param name="statusCode">返回状态码。</param>
        /// <param name="statusMessage">返回状态信息。</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketAddDaysEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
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
                            // The transaction is begun before the manager is created and before
                            // any insert, so all entities are added as one unit.
                            businessDbHelper.BeginTransaction();
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Each entity is added and logged in turn, and result is overwritten
                            // on every pass, so the method returns the key of the last entity
                            // only; an empty array leaves it as string.Empty while still reporting
                            // success.
                            foreach (TicketAddDaysEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod()
                                    , "Id（" + result + "）");
                            }
                            // Status values are set after the loop but before commit; if the
                            // commit throws, the exception propagates and the caller receives no
                            // return value.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commit comes last, so a failure on any entity rolls back every
                            // insert made earlier in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="entities">要修改的内容。</param>
        /// <param name="statusCode">返回状态码。</param>
        /// <param name="statusMessage">返回状态信息。</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketAddDaysEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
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
                            businessDbHelper.BeginTransaction();
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            foreach (TicketAddDaysEntity entity in entities)
                            {
                                // The change description for each entity is taken before its own
                                // UpdateEntity, so it reflects that row's stored values at the
                                // moment it is reached.
                                var updateLog = manager.GetUpdateLog(entity);
                                // Counts add up across entities: two entities each reporting 1
                                // give a result of 2.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod()
                                    , "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit follows the status assignment, so the success code is set
                            // even though the data becomes final only here.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="ids">主键数据。</param>
        /// <returns>执行记录数。</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete"
                + "，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation entry lists all ids and is written before the transaction
                    // begins, so it stays in the log even if the deletion is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod()
                        , "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // The transaction wraps the single SetDeleted(ids) call, so the whole
                            // array is marked together or not at all.
                            businessDbHelper.BeginTransaction();

                            // The manager receives the whole array in one call, and the count it
                            // returns is passed back unchanged.
                            result = manager.SetDeleted(ids);

                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号批量设置删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="codes">编号数据。</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes"
                + "，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the helpers so that the resolved Ids remain available for the log
            // entry written after commit.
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
                            var manager = new TicketAddDaysManager(businessDbHelper, userInfo);
                            // Codes are translated to Ids with GetProperties before the
                            // transaction begins, so this lookup is not part of it; SetDeleted
                            // then works on those Ids as in BatchSetDelete.
                            ids = manager.GetProperties(TicketAddDaysEntity.FieldCode, codes, TicketAddDaysEntity.FieldId);
                            businessDbHelper.BeginTransaction();

                            result = manager.SetDeleted(ids);

                            businessDbHelper.CommitTransaction();
                            // Logged after commit and listing the resolved Ids rather than the
                            // codes, so this entry exists only for deletions that actually
                            // committed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod()
                                , "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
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
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count returned comes from the single SetDeleted call on the resolved Ids.
            return result;
        }
        #endregion
    }
}
