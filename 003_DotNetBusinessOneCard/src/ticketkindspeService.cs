/*
 * Serves reads and writes on one business table through ticketkindspeManager, or DbLogic for
 * paging. Every public method has the same shape: start a debug timer, write a text log line, open
 * a user-center connection used only for audit and exception records, open a business connection
 * for the data work, close both in finally blocks, then stop the timer. Calls share no mutable
 * state, because each one builds its own helpers and manager. SetProperty04 and 05, both SetBatch
 * methods and the four Batch methods run their business work in one transaction that is rolled
 * back on failure. Errors are logged and rethrown, and ServiceBehavior lets WCF put exception
 * details into client faults.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;

using DotNet.Utilities;


using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡种与单位特价票对应表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class ticketkindspeService : MarshalByRefObject, IticketkindspeService
        ,IticketkindspeServiceAuto
    {
        // 服务名
        private string serviceName = "ticketkindspe";

        // 连接对象
        /// <summary>
        /// 权限库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable 获取数据表
    
        /// <summary>
        /// 按条件取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">列名称</param>
        /// <param name="values">属性数组</param>
        /// <returns>记录集对象</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The timer started here is closed by EndDebug just before the return. Every catch
            // below rethrows, so only a call that succeeds reaches that EndDebug. The same pairing
            // holds in each method of this service.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log line is written before any connection opens, so it appears even when
            // opening fails. userInfo and values must be non-null here, because RealName is read
            // and string.Join walks the array. For example, fieldName "Code" with values {"A","B"}
            // logs "Code in (A,B)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // This is only an initial value. On success dt is replaced by the manager's table, and
            // every failure rethrows, so callers never receive this empty instance.
            DataTable dt = new DataTable(ticketkindspeEntity.TableName);
            // The user-center helper never reads the requested data. It carries the audit entry
            // and the exception records. Its own DbType is chosen independently of the business
            // database's type.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This connection is opened first because the audit entry on the next line,
                    // and every LogException call below, go through it rather than through the
                    // business connection.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is audited before the query runs, so the audit row exists even if
                    // the business query later throws.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper comes from BusinessDbType, so the two databases may use
                    // different engines. It lives inside the user-center using block, so it is
                    // always closed and disposed first.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the business connection and to the calling
                            // user. It is created per call and never cached, so nothing carries
                            // over between requests.
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The rows whose fieldName matches any entry of values come back
                            // ordered by the entity's sort-code column. This overload takes no
                            // sort argument from the caller.
                            dt = manager.GetDataTable(fieldName, values, ticketkindspeEntity.FieldSortCode);
                            // The name is forced to the entity table name. A DataTable sent across
                            // a service boundary must have a non-empty TableName to serialize, and
                            // clients can rely on this name whatever name the manager gave.
                            dt.TableName = ticketkindspeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure here is recorded through the user-center connection and
                            // rethrown. The outer catch then sees the same exception and records
                            // it again, so a business-side error yields two exception records.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business connection is closed on both paths, before control
                            // returns to the outer try or its catch.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures from opening the user-center connection or
                    // writing the audit entry, as well as anything the inner block rethrew.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection closes last, after the business connection, and
                    // the using block then disposes it.
                    dbHelper.Close();
                }
            }
            // This line is reached only after both connections are closed and no exception
            // escaped.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 按条件取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">要选择的列，默认为*表示所有列</param>
        /// <param name="whereSql">条件SQL，不包含Where关键字</param>
        /// <param name="sort">排序</param>
        /// <returns>记录集对象</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // The timer is tied to this overload through MethodBase.GetCurrentMethod, so the three
            // GetDataTable overloads are timed separately even though they share a name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort may be null. String concatenation turns a null into
            // an empty string, so the log shows blanks rather than throwing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the entity's sort-code column. Any non-empty
            // value the caller gives is passed on untouched.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketkindspeEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(ticketkindspeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label "获取数据表02" tells this overload apart from 01 and 03 in the
                    // audit records.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // whereSql is forwarded as raw condition text with no parameters. A
                            // null selectField or whereSql is left for the manager to interpret.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The result is renamed for the same serialization reason as in
                            // overload 01.
                            dt.TableName = ticketkindspeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // This is the same double-logging path as in overload 01: the outer
                            // catch at the end records this exception again.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }



        /// <summary>
        /// 按条件取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">构造查询条件的参数集</param>
        /// <param name="selectField">要选择的列，默认为*表示所有列</param>
        /// <param name="sort">排序</param>
        /// <returns>记录集对象</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString flattens the key/value list so the conditions can be
            // read in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The default sort is the same as in overload 02, so both condition styles order
            // results identically when no sort is given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ticketkindspeEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(ticketkindspeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Each GetDataTable overload writes its own numbered audit label, so a record
                    // shows which style of condition was used.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's signature, so keep that order if the call is edited.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = ticketkindspeEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }



        #endregion

        #region GetDataTableByPage分页取数据表

        /// <summary>
        /// 按条件取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">结果集数量</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页记录数量</param>
        /// <param name="selectField">要选择的列，默认为*表示所有列</param>
        /// <param name="whereSql">条件SQL，不包含Where关键字</param>
        /// <param name="group">分组字段</param>
        /// <returns>记录集对象</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log records the page index but not the page size, so two calls that differ only
            // in pageSize log the same line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex );
            // This placeholder is discarded on success, just as in GetDataTable.
            DataTable dt = new DataTable(ticketkindspeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The paging read is audited before the query, so the audit row is kept even
                    // if paging fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // This call skips ticketkindspeManager and passes DbLogic the table
                            // name and FieldId as the key column. It is the only place recordCount
                            // is assigned, which is valid because every failure rethrows before
                            // the return. Unlike GetDataTable, sort gets no default here: null or
                            // empty goes to DbLogic as given.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, ticketkindspeEntity.TableName, ticketkindspeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table is renamed so paged results carry the same TableName as
                            // the other reads.
                            dt.TableName = ticketkindspeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Because recordCount is an out parameter, any exception thrown after
                            // this rethrow point leaves the caller with no count, only the fault.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region GetEntity 取实体

        /// <summary>
        /// 按主键取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public ticketkindspeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // The returned entity is whatever manager.GetEntity yields for the id. This method
            // adds no not-found handling of its own.
            ticketkindspeEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label "取实体01" is written before the lookup, so the attempt is
                    // recorded even for ids that do not exist.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // The id is passed as a string. Any conversion to the key's column
                            // type is left to the manager.
                            entity = manager.GetEntity(id);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public ticketkindspeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code value is echoed into the text log as given. A null code logs as an empty
            // string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            ticketkindspeEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the lookup, so it is stored even if the
                    // lookup throws.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // What is returned when no row or several rows have this code depends
                            // entirely on manager.GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 取Id
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // propertyValue is declared without a value. The compiler accepts the return because
            // the only normal path to it passes through the assignment below.
            string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label is the text written for this lookup. Searches of the audit
                    // log must use this string as it stands.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The condition is the single pair (FieldCode, code) and the target is
                            // FieldId. For code "C01" this reads the Id of the row whose code
                            // column equals "C01". Duplicate codes resolve however
                            // manager.GetProperty picks its value.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindspeEntity.FieldCode, code), ticketkindspeEntity.FieldId);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 取Name
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            // This method uses the same definite-assignment pattern as GetIdByCode: the only
            // assignment is inside the inner try.
            string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // GetNameById writes this same audit label, so the two name lookups cannot be
                    // told apart in the audit records.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The code column is again the condition, but the target is FieldName,
                            // so this returns the display name rather than the key.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindspeEntity.FieldCode, code), ticketkindspeEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }


        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This shares the audit label with GetNameByCode, as noted there.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // The condition column is FieldId, paired with the parameter named Id.
                            // The result is the name column of that row.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindspeEntity.FieldId, Id), ticketkindspeEntity.FieldName);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        #endregion

        #region 取属性值

        /// <summary>
        /// 按Id取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is chosen by the caller and appears in the log, so any column of the
            // table can be read through this overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the read, using the numbered label for
                    // overload 01.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // Only the condition is fixed here, to the primary key. targetField
                            // goes to the manager as given, so a misspelt column fails there and
                            // takes the rethrow path.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(ticketkindspeEntity.FieldId, id), targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }



        /// <summary>
        /// 按属性取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it while the log
            // line is built, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit label "获取属性02" marks a single-condition read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The caller's condition pair is passed through unchanged, so both the
                            // condition column and the target column come from the client.
                            propertyValue = manager.GetProperty(parameter, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }



        /// <summary>
        /// 按属性取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Every condition in the list is flattened into the log. How the manager combines them
            // is decided by manager.GetProperty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the read, as in the other GetProperty
                    // overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The list overload of manager.GetProperty returns one string even
                            // when several conditions are given.
                            propertyValue = manager.GetProperty(parameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }


        /// <summary>
        /// 按主键置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records the id and the requested new values before anything is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // The result starts at 0 and stays 0 if the manager reports no affected rows.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written at this point. The audit row for
                    // an update is added only after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {   
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The update log is built before SetProperty, so any values it reads
                            // from the row are the ones stored before this change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The update runs with no transaction, which is enough because it is a
                            // single call for a single id.
                            result = manager.SetProperty(id, parameters);
                            // The audit entry is added only once the update has returned. A failed
                            // update therefore leaves no "设置属性01" audit row, only exception
                            // records.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the new values are flattened into the log before any lookup
            // happens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the work. It comes after the update
                    // succeeds.
                    dbHelper.Open(UserCenterDbConnection);
               
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The condition is first turned into one Id through GetProperty. Only
                            // the row with that Id is updated, not every row matching
                            // whereParameter. SetProperty03 is the overload that updates every
                            // match.
                            string id = manager.GetProperty(whereParameter, ticketkindspeEntity.FieldId);
                            // The update log is built from the resolved id before the write, as in
                            // overload 01.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // If the condition matched nothing, the manager receives whatever id
                            // GetProperty returned, and the count reflects how the manager handles
                            // that id.
                            result = manager.SetProperty(id, parameters);
                            // The audit text names the resolved id, not the original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按符合某些条件置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">多条件参数数组</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both lists are flattened into the log, so a large condition or update list makes a
            // long log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This overload opens no transaction, unlike overloads 04 and 05.
                    dbHelper.Open(UserCenterDbConnection);
               
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // Every row matching the conditions is resolved to its Id first. The
                            // updates then go one id at a time rather than as one set-based
                            // statement.
                            string[] ids = manager.GetProperties(whereParameters, ticketkindspeEntity.FieldId);
                            // An empty ids array leaves the result at 0 and writes no audit rows.
                            foreach (string id in ids)
                            {
                                // Each row gets its own update log, built before its write.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // The result is the sum of affected rows across all ids. Because
                                // no transaction is open, each per-id update stands on its own.
                                result += manager.SetProperty(id, parameters);
                                // One audit row is written per updated id, each after that id's
                                // update returns.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按符合某些条件置多个属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件键</param>
        /// <param name="values">目标属性值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join. For example, name "Code" with values
            // {"A","B"} logs "Code:A,B".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written up front. Audit rows are added inside the loop.
                    dbHelper.Open(UserCenterDbConnection);
                
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts right after the business connection opens. It
                            // covers the id lookup and every update until the commit.
                            businessDbHelper.BeginTransaction();
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // Every row whose name column matches any of values is resolved to its
                            // Id. This happens inside the transaction, so the lookup uses the same
                            // connection as the writes.
                            string[] ids = manager.GetProperties(name, values, ticketkindspeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overload of GetUpdateLog is used, matching the
                                // single-pair update below.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // The affected-row counts are summed. For example, three ids that
                                // each update one row return 3.
                                result += manager.SetProperty(id, parameter);

                                // The audit rows go through the user-center connection, which is
                                // outside the business transaction. A later rollback therefore
                                // leaves these audit entries in place.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit is reached only after every id has been updated. An
                            // exception from any id skips it and goes to the rollback.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is logged, so business
                            // changes from earlier ids in this call are undone.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 按符合某些条件置多个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件键</param>
        /// <param name="values">目标属性值</param>
        /// <param name="parameters">更新参数</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This is the same log shape as overload 04, with the whole update list instead of a
            // single pair.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
                            // The transaction covers both branches of the id resolution below and
                            // every update.
                            businessDbHelper.BeginTransaction();
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The comparison ignores case: "Id", "ID" and "id" all take the direct
                            // branch. name must be non-null, or ToLower throws inside the
                            // transaction and the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // For any other column, the matching rows are looked up and their
                                // Ids collected, as in overload 04.
                                ids = manager.GetProperties(name, values, ticketkindspeEntity.FieldId);
                            }
                            else
                            {
                                // With name equal to "id", values are taken as the ids themselves
                                // without a database lookup. For example, {1001, "A7", null}
                                // becomes {"1001", "A7", null}. A null entry stays null and is
                                // still passed to GetUpdateLog and SetProperty.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // Ids are processed in array order. Duplicate ids in the direct branch
                            // are updated and audited once per occurrence.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // As in overload 04, these audit rows are outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // The commit follows the last update. Nothing is kept unless every id
                            // succeeds.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back undoes all updates made earlier in this loop.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按符合某些条件置多个属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">条件键</param>
        /// <param name="updateField">目标字段</param>
        /// <param name="updateValues">目标属性值</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids and updateValues must be non-null, because both are joined into the log before
            // any check.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids " + " in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A "start" audit row is written before validation, so it exists even when the
                    // length check below rejects the request.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is created before the length check and is not used if
                            // the check fails.
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // ids[i] is paired with updateValues[i], so the arrays must be the
                            // same length. For example, 3 ids with 2 values are rejected here
                            // before any write.
                            if (ids.Length != updateValues.Length)
                            {
                                // The rejection is logged here and then passes through both catch
                                // blocks below, so it is logged there as well.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            // The transaction begins only after the arrays are known to match, so
                            // a rejected request never starts one.
                            businessDbHelper.BeginTransaction();
                            // index keeps ids and updateValues aligned through the foreach,
                            // because foreach itself gives no position.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // Each id gets a single-column update log built from its paired
                                // value before the write. For example, ids {"a","b"} with values
                                // {"1","2"} log a→1 and b→2.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each update touches only updateField. The counts are summed
                                // across all ids.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // One audit row per id is written through the user-center
                                // connection, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // The increment stays after the update and the audit call, so the
                                // paired value for the next id is read at the new position.
                                index = index + 1;
                            }
                            // The commit is reached only if every pair was written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every pair already written in this call.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 按符合某些条件置多个属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">条件，编码</param>
        /// <param name="updateField">目标字段</param>
        /// <param name="updateValues">目标属性值</param>
        /// <returns>影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues must be non-null for the joins in this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No up-front audit row or length check is made here, unlike
                    // SetBatchProperties.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // The transaction covers every per-code update below.
                            businessDbHelper.BeginTransaction();
                            // index pairs codes[i] with updateValues[i]. If updateValues is
                            // shorter than codes, the index goes out of range, which lands in the
                            // catch and rolls back the transaction.
                            int index = 0;
                            foreach (string code in codes)
                            {

                                // Each code is passed as a (FieldCode, code) condition straight to
                                // the manager's condition-based SetProperty. No id lookup and no
                                // update log are made, so every row carrying that code receives
                                // the value.
                                result += manager.SetProperty(new KeyValuePair<string, object>(ticketkindspeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit text is built from the code, the column and the new
                                // value, because no update log exists for this path.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // The position moves after the audit so the next code reads its
                                // own value.
                                index = index + 1;

                            }
                            // The commit happens only after every code has been processed.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }



        /// <summary>
        /// 按条件获取数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">列名称</param>
        /// <param name="values">属性数组</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns>记录集对象</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is audited before it runs, under the label for GetProperties
                    // overload 01.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // This returns the targetField value of every row whose fieldName is
                            // in values. The ordering and duplicate handling of the array come
                            // from the manager.
                            propertyValues = manager.GetProperties(fieldName, values, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
       

        /// <summary>
        /// 按条件获取数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">编辑条件参数数组</param>
        /// <param name="targetField">目标列名称</param>
        /// <returns>记录集对象</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is flattened into the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is audited before the query, under the label for overload 02.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The list overload of manager.GetProperties returns one value per
                            // matching row, in an array.
                            propertyValues = manager.GetProperties(whereParameters, targetField);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        #endregion
    

        #region 其它方法【以下方法固定存在】

        #region 增加
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作结果状态码</param>
        /// <param name="statusMessage">操作结果消息</param>
        /// <returns>新增记录的主键</returns>
        public string Add(BaseUserInfo userInfo, ticketkindspeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The entity's contents are not logged here. The new Id appears only in the audit row
            // after the insert.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add" );
            // result stays empty unless AddEntity returns, so callers never see a partial Id.
            string result = string.Empty;
            // statusCode is set to empty up front. statusMessage is assigned only after the
            // insert, which compiles because every failure rethrows before the return.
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
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // No transaction is opened for this single insert. AddEntity returns
                            // the new key as a string.
                            result = manager.AddEntity(entity);
                            // The status is set only after AddEntity returns, so a failed insert
                            // surfaces as an exception and never as a status code.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The human-readable message comes from the manager for the status
                            // code just set.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row is written after the insert and carries the new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                    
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作结果状态码</param>
        /// <param name="statusMessage">操作结果消息</param>
        /// <returns>影响的记录数</returns>
        public int Update(BaseUserInfo userInfo, ticketkindspeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update" );
            int result = 0;
            statusCode = string.Empty ;
            // updateLog starts empty and is filled before the update is applied.
            string updateLog = string.Empty;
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
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // The change log for the whole entity is built before UpdateEntity, so
                            // any stored values it reads are the pre-update ones.
                            updateLog = manager.GetUpdateLog(entity);
                            // result is the affected-row count reported by the manager. It can be
                            // 0 if no row matched the entity's key.
                            result = manager.UpdateEntity(entity);
                            // OKUpdate is reported whenever UpdateEntity returns without throwing,
                            // including when 0 rows were affected.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row is written after the update. It calls ToString on
                            // entity.Id, so the entity must carry an Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog );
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除标志
        /// <summary>
        /// 按主键置作废标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log and the audit row both record the id before the flag is set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01" + "，Id（" + id + "）" );
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the delete runs, so it is stored even when
                    // SetDeleted later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The flag is set through the manager's single-id overload, always
                            // with false as the second argument. The count comes back unchanged.
                            result = manager.SetDeleted(id, false);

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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件置作废标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it here and again in
            // the audit line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString() );
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is audited before it is applied.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to reach the
                            // manager's array overload. Every row matching that condition is
                            // flagged.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按条件置作废标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">构造查询条件的参数集</param>
        /// <returns>影响的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is flattened into both the log and the audit row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row is written before the flag is set, as in the other SetDeleted
                    // overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The list goes to the manager with false as the second argument. How
                            // several conditions are combined is decided by manager.SetDeleted.
                            result = manager.SetDeleted(parameters, false);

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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置作废标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code){
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is echoed into the log. The audit row comes only after the flag is set.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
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
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The code becomes a one-element (FieldCode, code) condition, so every
                            // row with that code is flagged.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string,object>(ticketkindspeEntity.FieldCode,code) });
                            // Unlike SetDeleted01 to 03, the audit row here is written after the
                            // change, so a failed delete leaves no audit entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量增加
        /// <summary>
        /// 批量增加数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作结果状态码</param>
        /// <param name="statusMessage">操作结果消息</param>
        /// <returns>新增记录的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, ticketkindspeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd" );
            // result ends up holding only the Id of the last inserted entity. Earlier Ids appear
            // only in the per-entity audit rows.
            string result = string.Empty;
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
                            // The transaction starts before the manager is built and covers every
                            // insert.
                            businessDbHelper.BeginTransaction();
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);

                            // An empty entities array inserts nothing, returns an empty string,
                            // and still reports OKAdd and commits.
                            foreach (ticketkindspeEntity entity in entities)
                            {
                                // Each assignment overwrites result. For example, three inserts
                                // returning Ids "7", "8" and "9" leave result as "9".
                                result=manager.AddEntity(entity);
                                // Each insert gets its own audit row through the user-center
                                // connection. These rows stay even if a later insert fails and the
                                // business work is rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（"+ result+"）" );
                            }
                            // The status is set once, after all inserts, and only when none threw.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status is set. Nothing is kept unless
                            // every entity was inserted.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback undoes every insert made earlier in this loop.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体(最要有主键)</param>
        /// <param name="statusCode">操作结果状态码</param>
        /// <param name="statusMessage">操作结果消息</param>
        /// <returns>影响的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, ticketkindspeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate" );
            // result sums the affected rows over all entities and stays 0 for an empty array.
            int result = 0;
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
                            // One transaction covers the updates of every entity.
                            businessDbHelper.BeginTransaction();
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            foreach (ticketkindspeEntity entity in entities)
                            {
                                // Each entity's change log is built before its update, so it
                                // reflects the stored row as it was before this call's change.
                                string updateLog = manager.GetUpdateLog(entity);
                                // The counts are summed. An entity whose key matches no row adds 0
                                // without failing the batch.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id："+ entity.Id + "，" +updateLog);
                            }
                            // OKUpdate is reported whenever no update threw, regardless of the
                            // total count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit is reached only after all entities were updated.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量置删除
        /// <summary>
        /// 按主键批量置作废标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must be non-null, because it is joined into this log line and into the audit row
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete" + "，批量设置删除标志 ids：" + string.Join (",", ids ));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit row listing every id is written before the transaction begins, so
                    // it stays even if the delete rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // The transaction wraps a single manager call. It matters only if the
                            // manager flags the ids in several statements.
                            businessDbHelper.BeginTransaction();
                            // All ids go to the manager in one call, with false as the second
                            // argument, as in SetDeleted01.
                            result = manager.SetDeleted(ids, false);
                            // The commit follows the single SetDeleted call. An exception from it
                            // leads to the rollback below.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编码批量置删除

        /// <summary>
        /// 按编号批量置作废标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes" + "，Code：" + string.Join(",", codes));
            int result = 0;
            // ids is declared outside the try so it holds the ids resolved from codes, which the
            // audit text uses after the commit.
            string[] ids = null; 
            using (IDbHelper dbHelper =DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            ticketkindspeManager manager = new ticketkindspeManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins. A code that
                            // matches no row contributes no id, so the count can be smaller than
                            // codes.Length.
                            ids = manager.GetProperties(ticketkindspeEntity.FieldCode, codes, ticketkindspeEntity.FieldId);
                            // The transaction starts only after the lookup, so it covers just the
                            // flagging.
                            businessDbHelper.BeginTransaction();
                            // The resolved Ids are flagged in one call, the same way
                            // BatchSetDelete does it.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // The audit row is written after the commit and lists the resolved Ids
                            // rather than the codes. A failed delete therefore leaves no audit
                            // row.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                      
                        }
                        catch (Exception ex)
                        {
                            // The rollback covers only the flagging, because the lookup ran before
                            // the transaction began.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #endregion

  }
}
