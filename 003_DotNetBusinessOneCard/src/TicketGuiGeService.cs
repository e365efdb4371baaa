/*
 * Serves TicketGuiGe records to callers through one public method per read or write operation,
 * with each method holding two database helpers at once. The user center helper only writes
 * operation and exception logs; the business helper is handed to a TicketGuiGeManager (or to
 * DbLogic for paging) that does the real query or change. Every method starts a debug timer,
 * writes a text log line, opens both helpers in nested try blocks, calls the manager, and closes
 * both helpers in finally blocks before stopping the timer. Multi-row writes wrap the business
 * work in a transaction that is rolled back on any exception, and exceptions are rethrown to the
 * caller, whose fault can carry their details because of the class's ServiceBehavior setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票种规格服务实现类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketGuiGeService : MarshalByRefObject, ITicketGuiGeService, ITicketGuiGeServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// Default constructor
        /// </summary>
        public TicketGuiGeService()
        {
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// 服务名字
        /// </summary>
        private string serviceName = "TicketGuiGe";
        /// <summary>
        /// Read from BaseSystemInfo once, when an instance is created. Every method opens this
        /// connection only to write operation log and exception log entries, never to read or
        /// change TicketGuiGe data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Read from BaseSystemInfo once, when an instance is created. Each data read or write in
        /// this class goes through a helper opened on this connection, so a change to this setting
        /// moves all TicketGuiGe traffic together.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 公共方法
        /// <summary>
        /// 获取数据：根据条件取出指定的数据列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">数组</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug hands back a start marker that EndDebug needs at the bottom of the method
            // to close the timing. EndDebug is only reached on the normal path; when an exception
            // leaves the method, no EndDebug call is made for that start.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The filter values are joined with commas for the text log, so fieldName "Code" with
            // values {"A","B"} is logged as "Code in (A,B)". userInfo is dereferenced here, so a
            // null userInfo fails before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This empty named table is a placeholder only: on success the manager's result
            // replaces it, and on failure the exception leaves the method before it could be
            // returned.
            DataTable dataTable = new DataTable(TicketGuiGeEntity.TableName);
            // The outer helper is built for the user center database type; the using block
            // disposes it after the explicit Close in the finally block below has run.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first because both the operation log entry below and the exception
                    // logging in both catch blocks need this helper to be open.
                    dbHelper.Open(UserCenterDbConnection);
                    // For reads the operation log entry is written before the business query runs,
                    // so an entry exists even when the query itself later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // The business helper may be of a different database type from the user center
                    // helper. Nesting it inside the outer try keeps the user center helper open
                    // for exception logging for the whole business call.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection must be open before the manager is created
                            // on it, because the manager does its work through this helper.
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Rows are filtered by fieldName against the given values and ordered
                            // by FieldSortCode; this overload offers the caller no way to choose
                            // another order.
                            dataTable = ticketGuiGeManager.GetDataTable(fieldName, values, TicketGuiGeEntity.FieldSortCode);
                            // The name is set again after the call so the returned table carries
                            // TicketGuiGeEntity.TableName whatever name the manager gave it; XML
                            // serialization of a DataTable fails when its name is not set, which
                            // matters for a service return value.
                            dataTable.TableName = TicketGuiGeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The business error is recorded through the user center helper, still
                            // open at this point, then rethrown so the caller sees the failure.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both the
                            // success and the failure path before control returns to the outer
                            // try.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached for failures in opening the user center connection or writing the
                    // operation log, as well as for anything that leaves the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user center helper is closed last, after the business helper, because
                    // the inner catch depends on it being open.
                    dbHelper.Close();
                }
            }
            // Only reached when no exception left the method, so timings cover successful calls.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据：根据条件取出指定的数据列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so a caller that passes only a
            // where clause still gets a fixed order; any non-empty sort string is passed on
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketGuiGeEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketGuiGeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The label "获取数据表02" tells this overload apart from the other two in the
                    // operation log, since all three share the method name GetDataTable.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager exactly as given,
                            // including null; this method defaults only the sort and leaves the
                            // meaning of a null column list or condition to the manager.
                            dataTable = ticketGuiGeManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the fieldName overload, so every
                            // GetDataTable overload returns a table with the same name.
                            dataTable.TableName = TicketGuiGeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据：根据条件取出指定的数据列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // ParametersToString turns the condition list into readable text for the log only; the
            // list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default rule as the where-clause overload: a null or empty sort becomes
            // FieldSortCode before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketGuiGeEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(TicketGuiGeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The manager takes selectField first, then the condition list, then
                            // sort, which is a different order from this method's own parameters;
                            // swapping them here would pass a list where a column string is
                            // expected.
                            dataTable = ticketGuiGeManager.GetDataTable(selectField, parameters, sort);
                            // Keeps the returned table's name consistent with the other
                            // GetDataTable overloads.
                            dataTable.TableName = TicketGuiGeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据：分页获取数据列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序语句</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="pageSize">页面值</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">where语句</param>
        /// <param name="group">组名</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount,
            string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is written to this log line; pageSize and group are not, so the log
            // alone cannot tell which exact page was asked for.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(TicketGuiGeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the paging query, like the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging skips TicketGuiGeManager and calls DbLogic directly, naming
                            // the table and FieldId itself. sort gets no default here, so whatever
                            // the caller passes, including null, reaches DbLogic. recordCount is
                            // assigned only by this call, which is why the method can only return
                            // normally after it succeeds.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                                TicketGuiGeEntity.TableName, TicketGuiGeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so paged results carry the same table name as the
                            // GetDataTable results.
                            dataTable.TableName = TicketGuiGeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        #region public TicketGuiGeEntity GetEntity(BaseUserInfo userInfo, string id) 取实体
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public TicketGuiGeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by whatever the manager returns; no not-found check
            // is made here, so the caller receives the manager's result unchanged.
            TicketGuiGeEntity ticketGuiGeEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, so a failing lookup still leaves an operation log
                    // entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The id string is passed straight to the manager; any parsing or
                            // matching of it happens there.
                            ticketGuiGeEntity = ticketGuiGeManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ticketGuiGeEntity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public TicketGuiGeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Starts as null for the same reason as in GetEntity; the manager's result is returned
            // as is.
            TicketGuiGeEntity ticketGuiGeEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Matches on code instead of Id; whether several rows may share a
                            // code, and which one comes back, is decided by the manager, not here.
                            ticketGuiGeEntity = ticketGuiGeManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return ticketGuiGeEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 按编号取Id
        /// <summary>
        /// 根据 Code，获取 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left without an initial value; the compiler accepts this because every path either
            // assigns it in the inner try or throws.
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // A single FieldCode = code condition with FieldId as the target
                            // column; for code "T01" this asks for the Id column of the row whose
                            // Code is "T01".
                            returnValue = ticketGuiGeManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldCode, code), TicketGuiGeEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 按编号取名称
        /// <summary>
        /// 根据 Code，获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only in the inner try, as in GetIdByCode, so every other path must throw.
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Same lookup shape as GetIdByCode, but the target column is
                            // FieldName, so the value returned is the row's name rather than its
                            // Id.
                            returnValue = ticketGuiGeManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldCode, code), TicketGuiGeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 按Id取名称
        /// <summary>
        /// 根据 Id，获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned inside the inner try or not at all, in which case an exception has already
            // left the method.
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The condition is on FieldId and the target column is FieldName,
                            // which makes this the same call as GetProperty01 with targetField
                            // fixed to FieldName.
                            returnValue = ticketGuiGeManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldId, Id), TicketGuiGeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 取属性
        /// <summary>
        /// 取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键 Id</param>
        /// <param name="targetField">指定返回的属性名称</param>
        /// <returns>指定属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The requested column name goes into the log as well as the Id, so each entry shows
            // which field was read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The id is wrapped into a FieldId condition, so this is GetProperty02
                            // with the key fixed; targetField is any column name the caller picks
                            // and is passed through without checking here.
                            returnValue = ticketGuiGeManager.GetProperty(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">指定返回的属性名称</param>
        /// <returns>指定属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The single condition is written as Key=Value text for the log, with the value's
            // ToString form.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The caller's condition pair goes to the manager unchanged; only the
                            // one column named by targetField is read back, as a string.
                            returnValue = ticketGuiGeManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数组</param>
        /// <param name="targetField">指定返回的属性名称</param>
        /// <returns>指定属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole condition list is rendered as text so the log shows every condition that
            // applied to this read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // All conditions in the list are handed to the manager together; how
                            // they are combined in the query is up to the manager.
                            returnValue = ticketGuiGeManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 按 Id 设置属性
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键 Id</param>
        /// <param name="parameters">需要修改的属性组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Replaced by the manager's affected-row count on success; zero is never returned on a
            // failed call, because failures throw.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log entry is written at this point for updates; it is added
                    // after the change succeeds so it can carry the change description.
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The update log text is built before SetProperty runs, so whatever it
                            // reads from the stored row predates the change; building it after the
                            // update would see the row already changed.
                            string logParam = ticketGuiGeManager.GetUpdateLog(id, parameters);
                            // The update is keyed only by id; parameters holds the column and
                            // value pairs to write.
                            returnValue = ticketGuiGeManager.SetProperty(id, parameters);
                            // Written only after SetProperty returns, so a failed update leaves an
                            // exception log entry but no operation log entry; the text pairs the
                            // Id with the log text built above.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logParam);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 按条件设置属性
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">需要修改的属性组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The single-pair overload of ParametersToString renders the where condition, and the
            // list overload renders the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The where condition is first resolved to one Id by reading FieldId.
                            // Only that Id is updated, so when several rows match, the rest stay
                            // as they are, unlike SetProperty03, which updates every matching Id.
                            string id = ticketGuiGeManager.GetProperty(whereParameter, TicketGuiGeEntity.FieldId);
                            // Built after the Id is known and before the update, in the same order
                            // as SetProperty01.
                            string logParam = ticketGuiGeManager.GetUpdateLog(id, parameters);
                            returnValue = ticketGuiGeManager.SetProperty(id, parameters);
                            // The log entry names the resolved Id rather than the original
                            // condition, so the condition itself appears only in the text log line
                            // above.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logParam);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数组</param>
        /// <param name="parameters">需要修改的属性组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Starts at zero because the loop below adds each update's count; with no matching Ids
            // the method returns 0.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Every Id matching the conditions is fetched first, then each is
                            // updated in turn. No transaction is begun in this method, so if the
                            // third of three updates throws, this method does not undo the first
                            // two.
                            string[] ids = ticketGuiGeManager.GetProperties(whereParameters, TicketGuiGeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logParam = ticketGuiGeManager.GetUpdateLog(id, parameters);
                                // Counts are summed across Ids; three matching Ids each updating
                                // one row give 3.
                                returnValue += ticketGuiGeManager.SetProperty(id, parameters);
                                // One operation log entry per Id, each carrying the log text built
                                // for that Id just before its update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logParam);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">用于查询筛选的名称</param>
        /// <param name="values">用于查询筛选的名称对应的值组</param>
        /// <param name="parameter">需要修改的属性</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join over the object array uses each value's ToString form for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates per-Id counts in the loop below, so no matches give 0.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction is begun before the Id lookup, so the lookup and all
                            // the updates run inside the same transaction on the business helper.
                            businessDbHelper.BeginTransaction();
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Ids are looked up from the name column and the given values; only
                            // rows the manager returns here are updated below.
                            string[] ids = ticketGuiGeManager.GetProperties(name, values, TicketGuiGeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logParam = ticketGuiGeManager.GetUpdateLog(id, parameter);
                                // Uses the single-pair overload of SetProperty, since this method
                                // changes just one column per row.
                                returnValue += ticketGuiGeManager.SetProperty(id, parameter);
                                // Log entries go through the user center helper, which is not part
                                // of the business transaction, so a later rollback does not remove
                                // entries already written.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logParam);
                            }
                            // Committed only after every Id has been updated; if any update
                            // throws, the catch below rolls back all of them.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged, so the business
                            // transaction is ended first whatever happens while logging.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">用于查询筛选的名称</param>
        /// <param name="values">用于查询筛选的名称对应的值组</param>
        /// <param name="parameters">需要修改的属性组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Starts null and is filled by one of the two branches below before
                            // the loop reads it.
                            string[] ids = null;
                            // When name is "id" in any letter case, the values are taken as Ids
                            // and no lookup is made; any other name is resolved to Ids through
                            // GetProperties.
                            if (name.ToLower() != "id")
                            {
                                ids = ticketGuiGeManager.GetProperties(name, values, TicketGuiGeEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form and null stays null; values
                                // {5, "A7", null} become {"5", "A7", null}, and each is then used
                                // as an Id for the update.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Every resolved Id is updated and logged in turn inside the
                            // transaction.
                            foreach (string id in ids)
                            {
                                string logParam = ticketGuiGeManager.GetUpdateLog(id, parameters);
                                // Counts add up across Ids; two Ids that each change one row leave
                                // returnValue at 2.
                                returnValue += ticketGuiGeManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logParam);
                            }
                            // Commit after the whole loop, so either every Id's change stays or,
                            // on an exception, the catch rolls them all back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Ends the business transaction before the exception is recorded and
                            // rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置属性：IDS 是 Id 组
        /// 注意：数组与值一一对应
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids"></param>
        /// <param name="updateField">字段名</param>
        /// <param name="updateValues">字段值</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log so the pairing of Ids and values can be read off
            // the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Summed in the loop below; empty arrays of equal length give 0.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before any update, and one entry per Id follows
                    // inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match; a mismatch throws before a transaction is begun and before
                            // any row changes.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message states that the source key array and the update
                                // value array differ in count.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            else
                            {
                                // Begun only on the matching-length path, so the loop below runs
                                // as one unit.
                                businessDbHelper.BeginTransaction();
                                // i walks updateValues in step with the foreach over ids; ids
                                // {"a","b"} with updateValues {"x","y"} sets updateField to "x" on
                                // row a and to "y" on row b.
                                int i = 0;
                                foreach (string id in ids)
                                {
                                    // The same field and value pair is built twice, once for the
                                    // log text and once for the update, and both use
                                    // updateValues[i], so the log matches the written value.
                                    string logParam = ticketGuiGeManager.GetUpdateLog(id
                                        , new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    // Each affected-row count is added, so two Ids that each
                                    // change one row return 2.
                                    returnValue += ticketGuiGeManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logParam);
                                    // Advanced at the end of each pass so the next Id pairs with
                                    // the next value.
                                    i = i + 1;
                                }
                                // Committed after the last pair is written; an exception in any
                                // pass skips this and reaches the rollback in the catch.
                                businessDbHelper.CommitTransaction();
                            }
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置属性：根据CODE 更新对应值
        /// 注意：数组与值一一对应
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号组</param>
        /// <param name="updateField">字段名</param>
        /// <param name="updateValues">字段值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Summed per code in the loop; an empty codes array gives 0.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Begun right after the manager is created, so every code's update
                            // falls in this one transaction.
                            businessDbHelper.BeginTransaction();

                            // Index into updateValues, kept in step with the foreach over codes.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Rows are matched by FieldCode through the condition-based
                                // SetProperty, without resolving Ids first. There is no length
                                // check, so if updateValues is shorter than codes the indexer
                                // throws and the catch rolls back every change made so far; values
                                // past the number of codes are ignored.
                                returnValue += ticketGuiGeManager.SetProperty(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // No update log text is built here, so the entry records the code,
                                // field and new value directly.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i = i + 1;
                            }
                            // Commit after all codes; with codes {"C1","C2"} and values {"1","2"},
                            // both rows change together or neither does.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 扩展方法
        /// <summary>
        /// 获取指定列数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件名称</param>
        /// <param name="values">条件值组</param>
        /// <param name="targetField">指定返回的属性名称</param>
        /// <returns>字符串组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The filter values and the target column both go into the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, as with the other read methods.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // fieldName and values are passed on as the filter, and the
                            // targetField value of each row the manager finds comes back as a
                            // string array.
                            returnValue = ticketGuiGeManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数组</param>
        /// <param name="targetField">指定返回的属性名称</param>
        /// <returns>指定属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition list is rendered as text, followed by the requested column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The condition list and target column go to the manager unchanged;
                            // this overload is the one SetProperty03 uses internally with
                            // targetField set to FieldId.
                            returnValue = ticketGuiGeManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region 实体操作
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回操作状态代码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>主键Id</returns>
        public string Add(BaseUserInfo userInfo, TicketGuiGeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Starts empty and is replaced by the Id that AddEntity returns.
            string returnValue = string.Empty;
            // statusCode is cleared first; statusMessage gets no initial value and is set only on
            // the success path, which compiles because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // No transaction is begun for a single add; AddEntity runs on the
                            // business helper directly.
                            returnValue = ticketGuiGeManager.AddEntity(entity);
                            // OKAdd is set only after AddEntity returns, and GetStateMessage turns
                            // that code into the message passed back to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketGuiGeManager.GetStateMessage(statusCode);
                            // The operation log entry is written after the insert and records the
                            // new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">业务单元实体</param>
        /// <param name="statusCode">返回操作状态代码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, TicketGuiGeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Replaced by the affected-row count from UpdateEntity on success.
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared at method level and filled inside the inner try before the update.
            string logParam = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Built from the entity before UpdateEntity runs, so whatever it reads
                            // from the stored row predates the change.
                            logParam = ticketGuiGeManager.GetUpdateLog(entity);
                            returnValue = ticketGuiGeManager.UpdateEntity(entity);
                            // OKUpdate is set only after UpdateEntity returns, even when the count
                            // it returned is zero.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketGuiGeManager.GetStateMessage(statusCode);
                            // The log entry joins the entity's Id with the update log text, and is
                            // written only after a successful update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logParam);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按Id设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The Id is written to the text log before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, this entry is written before the business call,
                    // so it exists even if setting the flag later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The Id and the false argument go to the manager as is; the same
                            // false argument is used by SetDeleted03 and both batch delete
                            // methods.
                            returnValue = ticketGuiGeManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按条件设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The condition is logged as Key=Value using the value's ToString form.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is logged to the operation log before the flag is set, as in
                    // SetDeleted01.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array to reach the
                            // array overload of the manager's SetDeleted; this call passes no
                            // boolean argument.
                            returnValue = ticketGuiGeManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按条件设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The whole parameter list is rendered once for the text log and again below for the
            // operation log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the business call, so a failed flag change still leaves this
                    // entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The list of conditions goes to the manager together with the same
                            // false argument used by the Id-based overload.
                            returnValue = ticketGuiGeManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // The code is logged to the text log before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The code becomes a one-element FieldCode condition array, the same
                            // shape SetDeleted02 builds from its single parameter.
                            returnValue = ticketGuiGeManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(TicketGuiGeEntity.FieldCode, code) });
                            // Unlike SetDeleted01 to 03, this entry is written only after the flag
                            // change succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">业务单元实体组</param>
        /// <param name="statusCode">返回操作状态代码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>主键Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketGuiGeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Starts empty; with an empty entities array it stays empty and is what the method
            // returns.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Begun before the loop, so either every entity is added or, on an
                            // exception, the rollback undoes the ones already added.
                            businessDbHelper.BeginTransaction();
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            foreach (TicketGuiGeEntity entity in entities)
                            {
                                // Overwritten on each pass, so the method returns only the Id of
                                // the last entity added; with an empty array, string.Empty comes
                                // back while statusCode still becomes OKAdd.
                                returnValue = ticketGuiGeManager.AddEntity(entity);
                                // One entry per added entity, written through the user center
                                // helper and so not undone by a rollback of the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Set after the loop finishes and before the commit, so a failing
                            // commit still ends in the catch without returning this status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = ticketGuiGeManager.GetStateMessage(statusCode);
                            // The commit is the last step inside the try; only after it succeeds
                            // does the method return the Id.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">业务单元实体</param>
        /// <param name="statusCode">返回操作状态代码</param>
        /// <param name="statusMessage">返回操作状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketGuiGeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Summed across entities in the loop; an empty array returns 0 with status OKUpdate.
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Begun before the loop so all updates in the batch succeed or fail
                            // together.
                            businessDbHelper.BeginTransaction();
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            foreach (TicketGuiGeEntity entity in entities)
                            {
                                // Built per entity before its update, so each entity's log text
                                // reflects the stored row as it was before that entity's change.
                                string logParam = ticketGuiGeManager.GetUpdateLog(entity);
                                // Counts add up; three entities that each update one row return 3.
                                returnValue += ticketGuiGeManager.UpdateEntity(entity);
                                // The entry pairs each entity's Id with its own log text.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logParam);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = ticketGuiGeManager.GetStateMessage(statusCode);
                            // Committed after every entity is updated and the status is set; any
                            // earlier exception skips this and rolls back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // All Ids are joined into one text log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole Id list is written once to the operation log before any change,
                    // rather than one entry per Id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // The transaction is begun after the manager is created and wraps a
                            // single SetDeleted call on the whole array.
                            businessDbHelper.BeginTransaction();
                            // The entire Id array is passed in one call, with the same false
                            // argument as the single-Id overload; the count comes back from the
                            // manager.
                            returnValue = ticketGuiGeManager.SetDeleted(ids, false);
                            // Committed right after the single call; if it throws, the catch rolls
                            // back instead.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">codes</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Holds the Ids resolved from the codes and is used both for the flag change and for
            // the log entry after the commit.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            TicketGuiGeManager ticketGuiGeManager = new TicketGuiGeManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids through FieldCode before the transaction
                            // is begun, so the lookup itself runs outside the transaction.
                            ids = ticketGuiGeManager.GetProperties(TicketGuiGeEntity.FieldCode, codes, TicketGuiGeEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids, not the codes, are passed to the manager, with the
                            // same false argument as BatchSetDelete.
                            returnValue = ticketGuiGeManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // The entry lists the resolved Ids rather than the codes and is
                            // written only after the commit succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // The count returned is the one SetDeleted gave for the resolved Ids, which can differ
            // from the number of codes given.
            return returnValue;
        }
        #endregion
        #endregion
    }
}
