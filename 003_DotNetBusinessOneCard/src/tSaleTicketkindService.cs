/*
 * Serves the ticket kind records to remote callers. Each public method starts a debug timer and
 * writes a text log line, then opens the user-center database, which holds the access and
 * exception logs. It then opens the business database and passes the work to a new
 * tSaleTicketkindManager, or to DbLogic for paging, and closes both connections in finally blocks.
 * Failures are logged through the user-center connection and rethrown, so the timer is stopped
 * only on success. Nothing is kept between calls apart from the fields set at construction. Most
 * multi-row writes run in one business-database transaction, but the access log rows are written
 * outside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡票类型
    /// </summary>
    [ServiceBehaviorAttribute(IncludeExceptionDetailInFaults = true)]
    public class tSaleTicketkindService : MarshalByRefObject, ItSaleTicketkindService, ItSaleTicketkindServiceAuto
    {
        /// <summary>
        /// Service label passed to BaseLogManager with every access log row and quoted in the text
        /// log lines. It is the only instance field that is not readonly, but no method in this
        /// class assigns it.
        /// </summary>
        private string serviceName = "tSaleTicketkind";

        /// <summary>
        /// Connection string for the user-center database. It is copied from BaseSystemInfo when
        /// the instance is constructed, so a later change to BaseSystemInfo does not reach an
        /// existing instance. Access log rows and exception log rows are both written through a
        /// helper opened with it.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database that holds the ticket kind table, also
        /// captured at construction. Every query, insert, update and delete on tSaleTicketkind
        /// records below goes through a helper opened with this string.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">取在哪个字段</param>
        /// <param name="values">数组</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The returned start value is handed back to EndDebug at the end of the method. An
            // exception that escapes skips EndDebug, so only calls that complete are timed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The request is written to the text log before any database work. string.Join throws
            // when values is null, so a null array fails here, before either connection is opened
            // and before any exception log row can be written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values)+")");
            // Placeholder value. On success it is replaced by the manager's table, and on failure
            // the method throws, so this empty table is never what the caller receives.
            DataTable dataTable = new DataTable(tSaleTicketkindEntity.TableName);
            // The user-center helper is the outer using block because both catch blocks log
            // through it. The business helper nested inside is therefore always closed first. Each
            // finally Close runs before the using statement disposes its helper.
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before anything else, because the access log row just below and the
                    // exception logs in both catch blocks need this connection.
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    // The business connection is opened only after the access log row has been
                    // written. A read is therefore recorded even when the business query then
                    // fails.
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // A new manager is built for each call from the open business helper
                            // and the caller's user info. Nothing is cached across calls, so it
                            // never outlives the connection it was given.
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Selects the rows whose fieldName column holds one of the values,
                            // which the log line shows as fieldName in (...). This overload takes
                            // no sort from the caller and always passes FieldSortCode as the
                            // ordering argument. Example: fieldName Code with values {A, B} asks
                            // for the rows coded A or B.
                            dataTable = tSaleTicketkindManager.GetDataTable(fieldName, values, tSaleTicketkindEntity.FieldSortCode);
                            // The table name is set again after the manager returns, so the caller
                            // always gets a DataTable named after the entity table. A DataTable
                            // without a name cannot be serialized, for example by WriteXml, so
                            // this name matters to remote callers.
                            dataTable.TableName = tSaleTicketkindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            // The exception is already logged here, and rethrowing it sends it to
                            // the outer catch, which logs it a second time through the same
                            // user-center connection before it reaches the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both the success and the failure
                            // path. The using block then disposes the helper.
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    // Catches anything from opening user center, from writing the access log, or
                    // rethrown by the inner block, and logs it before passing it on.
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            // Reached only when no exception escaped the using block. It stops the timer with the
            // start value taken at the top.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列，如果为null或为""则默认为*</param>
        /// <param name="whereSql">过滤条件，如果为null或为""则默认为1=1</param>
        /// <param name="sort">排序条件，如果为null或为""则为默认排序列</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Every text segment is logged verbatim, so the raw whereSql fragment sent by the
            // caller appears in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Only sort gets a default here. A null or empty sort becomes FieldSortCode, while
            // selectField and whereSql reach the manager exactly as the caller sent them.
            if (string.IsNullOrEmpty(sort))
            { 
                sort = tSaleTicketkindEntity.FieldSortCode;
            }

            DataTable dataTable = new DataTable(tSaleTicketkindEntity.TableName);
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // whereSql is handed to the manager as a text condition. How that
                            // fragment is combined with the table query is decided inside
                            // tSaleTicketkindManager, not here.
                            dataTable = tSaleTicketkindManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tSaleTicketkindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">过滤条件数组</param>
        /// <param name="selectField">返回列，如果为null或为""则默认为 *</param>
        /// <param name="sort">排序条件，如果为null或为""则为默认排序列</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString turns the key/value list into text for the log only. The list
            // object itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same sort fallback as the whereSql overload: an empty or null sort is replaced by
            // the entity's sort code column before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tSaleTicketkindEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tSaleTicketkindEntity.TableName);
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The manager takes its arguments in a different order from this
                            // method: selected columns first, then the condition list, then the
                            // sort. Keep that order when editing this call.
                            dataTable = tSaleTicketkindManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tSaleTicketkindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">需要返回的列</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="group">分组</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only selectField, whereSql, sort and pageIndex appear in the log line. pageSize and
            // group are used by the query but are not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tSaleTicketkindEntity.TableName);
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // Paging skips the manager and calls DbLogic directly with the table
                            // name and the Id column. DbLogic fills recordCount through the out
                            // parameter. Unlike the other table queries, sort is not defaulted
                            // here, so a null sort is passed on as it came. If DbLogic throws, the
                            // method throws too, so no path returns with recordCount unset.
                            dataTable = DbLogic.GetDataTableByPage(businessDB, out recordCount, tSaleTicketkindEntity.TableName, tSaleTicketkindEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed for the same reason as in the other table queries: DbLogic
                            // receives the table name but the returned table is named here, not by
                            // DbLogic.
                            dataTable.TableName = tSaleTicketkindEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
       /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体Id</param>
        /// <returns>tSaleTicketkindEntity</returns>
        public tSaleTicketkindEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager call completes. Failures are rethrown rather than
            // swallowed, so a null result can only come from the manager's own return value.
            tSaleTicketkindEntity entity = null;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Looks the record up by its Id string, which is passed to the manager
                            // unchanged. Converting the record to an entity is done by the
                            // manager.
                            entity = tSaleTicketkindManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tSaleTicketkindEntity</returns>
        public tSaleTicketkindEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same null-until-success rule as GetEntity. Only the lookup key differs: the code
            // column instead of the Id.
            tSaleTicketkindEntity entity = null;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Looks the record up by its Code. If more than one row carries the
                            // same code, which one is returned is decided by the manager.
                            entity = tSaleTicketkindManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>编号</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because the only path that
            // reaches the return has assigned it inside the try, and every other path throws.
            string id;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Reads one column of one row through the manager's single-condition
                            // GetProperty: the condition is Code = code and the target is the Id
                            // column. Example: code K01 asks for the Id of the row whose Code is
                            // K01, returned as a string.
                            id = tSaleTicketkindManager.GetProperty(new KeyValuePair<string, object>(tSaleTicketkindEntity.FieldCode, code), tSaleTicketkindEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only inside the inner try, like the id in GetIdByCode. The access log label
            // written below is fixed text, not derived from the lookup.
            string name;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Same single-condition lookup as GetIdByCode. Only the target column
                            // changes, to FieldName.
                            name = tSaleTicketkindManager.GetProperty(new KeyValuePair<string, object>(tSaleTicketkindEntity.FieldCode, code), tSaleTicketkindEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // The parameter is spelled Id with a capital letter but is used like the lower-case id
            // elsewhere: as the value of an Id-column condition.
            string name;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The condition is on the Id column this time, with Name as the
                            // target, so this is the reverse of the code-based lookups above.
                            name = tSaleTicketkindManager.GetProperty(new KeyValuePair<string, object>(tSaleTicketkindEntity.FieldId, Id), tSaleTicketkindEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">需要取的字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id and targetField values are written to the log as sent. Nothing here checks
            // targetField against the entity's field constants.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Wraps the caller's id in an Id-column condition and asks for
                            // targetField. Any column name the caller supplies is passed straight
                            // to the manager.
                            propertyValue = tSaleTicketkindManager.GetProperty(new KeyValuePair<string, object>(tSaleTicketkindEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件关键值</param>
        /// <param name="targetField">需要取的字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the condition value is
            // null. That happens here, before any connection is opened and before the matching
            // EndDebug.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The caller's single condition is passed through as it is, so the
                            // condition column is the caller's choice rather than Id or Code.
                            propertyValue = tSaleTicketkindManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件关键值</param>
        /// <param name="targetField">需要取的字段</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The whole condition list is rendered into the log text with ParametersToString
            // before any database work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string propertyValue;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Returns one value even when the conditions match several rows. Which
                            // row supplies it is left to the manager's GetProperty.
                            propertyValue = tSaleTicketkindManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValue;
        }
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数条件组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the update completes. A failed update throws instead of returning a
            // count.
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // For writes the access log row is not written up front. It is written after
                    // the update succeeds, so it can carry the change text.
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The change text is taken before the update, so whatever GetUpdateLog
                            // reads from the stored record it reads in its pre-update state.
                            // Moving this call after SetProperty would change what it sees.
                            string logText = tSaleTicketkindManager.GetUpdateLog(id, parameters);
                            // The manager's row count is returned as it is. No transaction is
                            // opened for this single-id update.
                            count = tSaleTicketkindManager.SetProperty(id, parameters);
                            // Written only when the update returned normally. If SetProperty
                            // throws, this row is skipped and only the exception log records the
                            // attempt.
                            BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">属性条件</param>
        /// <param name="parameters">参数条件组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString is called once with the single condition pair and once with the
            // update list, so the log shows both.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The condition is first reduced to a single Id through GetProperty,
                            // and only that one row is updated and logged. If several rows match
                            // the condition, only the Id GetProperty returns is changed. Example:
                            // condition Code = K01 gives its Id, then SetProperty(that Id,
                            // parameters).
                            string id = tSaleTicketkindManager.GetProperty(whereParameter, tSaleTicketkindEntity.FieldId);
                            // Change text for the resolved Id is taken before the update, with the
                            // same ordering rule as SetProperty01.
                            string logText = tSaleTicketkindManager.GetUpdateLog(id, parameters);
                            count = tSaleTicketkindManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">属性条件组</param>
        /// <param name="parameters">参数条件组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition list and the update list are rendered into the log text before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Unlike SetProperty02, every Id that matches the conditions is
                            // collected. Each row is then updated and logged in turn, and count
                            // sums the results. Example: three matching rows that each report 1
                            // give a count of 3, and an empty Id array gives 0.
                            string[] ids = tSaleTicketkindManager.GetProperties(whereParameters, tSaleTicketkindEntity.FieldId);
                            // No transaction is opened here. Rows updated before a failing row
                            // keep their new values when the exception propagates.
                            foreach (string id in ids)
                            {
                                string logText = tSaleTicketkindManager.GetUpdateLog(id, parameters);
                                count += tSaleTicketkindManager.SetProperty(id, parameters);
                                // One access log row per updated Id, each carrying that row's
                                // change text, written right after its own update.
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }

                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">条件关键值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log labels the name:values part as the condition and the single pair as the
            // update, which matches how they are used below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // The transaction covers the Id lookup and all per-row updates. A
                            // failure on any row rolls back the rows already changed in the
                            // business database. The access log rows go through the user-center
                            // connection, are not part of this transaction, and remain.
                            businessDB.BeginTransaction();
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Collects the Id of every row whose name column holds one of the
                            // values. The updates below are then done Id by Id.
                            string[] ids = tSaleTicketkindManager.GetProperties(name, values, tSaleTicketkindEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string logText = tSaleTicketkindManager.GetUpdateLog(id, parameter);
                                // Each row receives the same single pair. count adds up the rows
                                // the manager reports for each Id.
                                count += tSaleTicketkindManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // Commits only after the loop completes. An empty Id list still
                            // commits and returns 0.
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数条件组</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws when values is null, so a null array fails here before the
            // transaction and before any connection exists.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // As in SetProperty04, one transaction wraps the Id resolution and
                            // every per-row update. A null name makes ToLower throw inside the
                            // try, which rolls back the transaction just begun.
                            businessDB.BeginTransaction();
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            string[] ids;
                            // When the condition column is the Id itself the lookup query is
                            // skipped and the values are used directly as Ids. The comparison goes
                            // through ToLower, so Id, ID and id all take this branch.
                            if (name.ToLower() == "id")
                            {
                                // Each value becomes its string form and a null stays null.
                                // Example: values {5, "7", null} give ids {"5", "7", null}. A null
                                // id is then passed to GetUpdateLog and SetProperty unchanged.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            else
                            {
                                // Any other column is resolved to Ids through the manager, the
                                // same way SetProperty04 does it.
                                ids = tSaleTicketkindManager.GetProperties(name, values, tSaleTicketkindEntity.FieldId);
                            }
                            foreach (string id in ids)
                            {
                                string logText = tSaleTicketkindManager.GetUpdateLog(id, parameters);
                                // The whole update list is applied to each Id, and the per-row
                                // counts are summed.
                                count += tSaleTicketkindManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ids</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The log pairs the ids and updateValues arrays by position. string.Join throws if
            // either array is null, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    // This method writes a start entry to the access log before the business work,
                    // and then one entry for each updated row.
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // ids and updateValues are paired by index, so their lengths must be
                            // equal. A mismatch is logged and thrown before any row is touched.
                            // Example: 3 ids with 2 values is rejected. With 3 and 3, ids[0] gets
                            // updateValues[0], ids[1] gets updateValues[1], and so on.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenter, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed.
                            businessDB.BeginTransaction();
                            // i keeps the position in updateValues in step with the foreach over
                            // ids, because foreach gives no index.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each row gets its own single-column pair built from updateField
                                // and updateValues[i]. GetUpdateLog and SetProperty receive equal
                                // pairs, so the log text describes exactly the update that
                                // follows.
                                string logText = tSaleTicketkindManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                count += tSaleTicketkindManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                i++;
                            }
                            // A single commit covers every per-id update. Any throw in the loop
                            // rolls back all of them instead.
                            businessDB.CommitTransaction();
                        }
                        catch (Exception bex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, bex);
                            throw bex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">codes</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the log line. A null codes or updateValues array throws
            // here before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            var count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);

                            // The transaction begins before the first update and wraps every
                            // per-code update in the loop.
                            businessDB.BeginTransaction();
                            // Codes and values are paired by index with no length check. Extra
                            // values are ignored. If there are fewer values than codes,
                            // updateValues[i] throws IndexOutOfRangeException, which rolls back
                            // the rows already updated.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by a Code condition directly through the manager's
                                // pair-condition SetProperty. There is no Id lookup and no
                                // GetUpdateLog, so the log row below records only the code, the
                                // field and the new value.
                                count += tSaleTicketkindManager.SetProperty(new KeyValuePair<string,object>(tSaleTicketkindEntity.FieldCode,code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits once, after every code has been updated.
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }
        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">取在哪个字段</param>
        /// <param name="values">数组</param>
        /// <param name="targetField">需要取的属性字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values is joined into the log text, so a null array throws here before the database
            // is touched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Returns the targetField value of each row whose fieldName is in
                            // values. BatchSetDeleteByCodes and SetProperty04 make the same
                            // manager call to turn values into Ids.
                            propertyValues = tSaleTicketkindManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }
        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件组</param>
        /// <param name="targetField">需要取的属性字段</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Same as GetProperties01, but the rows are chosen by the condition
                            // list instead of by a single column with a value set.
                            propertyValues = tSaleTicketkindManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">卡票类型实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>编号</returns>
        public string Add(BaseUserInfo userInfo, tSaleTicketkindEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Replaced by the new record's Id when AddEntity returns. On failure the method
            // throws, so the empty string is never returned.
            string id = string.Empty;
            // statusCode is set up front. statusMessage is assigned only on the success path,
            // which the compiler accepts because every other path throws.
            statusCode = string.Empty;

            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // AddEntity returns the new record's Id. That Id is both the method's
                            // result and part of the access log text.
                            id = tSaleTicketkindManager.AddEntity(entity);
                            // The name of StatusCode.OKAdd is used as the status code, and the
                            // manager's GetStateMessage supplies the matching message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tSaleTicketkindManager.GetStateMessage(statusCode);

                            //记录访问日志
                            BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">卡票类型实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tSaleTicketkindEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try only for scope. It is filled just before the update.
            string logText = string.Empty;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The change text is taken before UpdateEntity runs, so whatever
                            // GetUpdateLog reads from the stored record reflects the state before
                            // this update.
                            logText = tSaleTicketkindManager.GetUpdateLog(entity); 
                            // result is the row count from the manager. OKUpdate is set whatever
                            // that count is, so an update that affects 0 rows still reports
                            // success.
                            result = tSaleTicketkindManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tSaleTicketkindManager.GetStateMessage(statusCode);
                            //记录访问日志
                            BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 删除实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log gets the id before any connection opens. The access log row is written
            // next, once user center is open.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(),  "Id（" + id + "）");
                    // For these deletes the access log row is written before the business call, so
                    // an attempt is recorded even when the deletion then fails.
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The id and a false flag are passed to the manager's SetDeleted. The
                            // count is whatever number of rows the manager reports.
                            count = tSaleTicketkindManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 删除实体02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null condition value.
            // That happens here, and the access log text below would throw the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Uses the manager's single-argument condition overload. The id and
                            // list forms pass an extra false flag, this one does not.
                            count = tSaleTicketkindManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 删除实体03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件组</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // All conditions go to the manager in one call with the same false
                            // flag as the id form. No transaction is opened here.
                            count = tSaleTicketkindManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The code is logged as sent. The Code condition is built from it only inside the
            // business block.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Builds a Code condition and reuses the manager's condition overload.
                            // Unlike SetDeleted01 to 03, the access log row here is written only
                            // after the call succeeds.
                            count = tSaleTicketkindManager.SetDeleted(new KeyValuePair<string, object>(tSaleTicketkindEntity.FieldCode,code));
                            //记录访问日志
                            BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">卡票类型实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, tSaleTicketkindEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on every pass of the loop. The method therefore returns the Id of the
            // last entity added, or an empty string when entities is empty.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        { 
                            businessDB.Open(this.BusinessDbConnection);
                            // One transaction covers every insert. If any AddEntity throws, the
                            // earlier inserts are rolled back, but their access log rows, written
                            // through user center, remain.
                            businessDB.BeginTransaction();
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            foreach (tSaleTicketkindEntity entity in entities)
                            {
                                // Each entity is inserted in array order, and its Id is logged
                                // right away.
                                id = tSaleTicketkindManager.AddEntity(entity);
                                //记录访问日志
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                            }
                            // The status is set after the loop, so an empty array still reports
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tSaleTicketkindManager.GetStateMessage(statusCode);
                            // The commit comes after the status has been set. If the commit
                            // throws, the catch rolls back and the status values never reach the
                            // caller, because the method throws.
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return id;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">卡票类型实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tSaleTicketkindEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Running sum of the rows the manager reports for each entity.
            var count = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            // A single transaction wraps all updates, so the entities are applied
                            // together or rolled back together.
                            businessDB.BeginTransaction();
                            tSaleTicketkindManager tSaleTicketkindManager= new tSaleTicketkindManager(businessDB, userInfo);
                            foreach (tSaleTicketkindEntity entity in entities)
                            {
                                // Each entity's change text is taken before its own update and
                                // logged with its Id. Example: three entities where one update
                                // reports 0 rows sum to 2 and still report OKUpdate.
                                string logText = tSaleTicketkindManager.GetUpdateLog(entity);
                                count += tSaleTicketkindManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tSaleTicketkindManager.GetStateMessage(statusCode);
                            // Commits only after every entity has been updated and the status
                            // values have been set.
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量删除实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Ids</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The ids array is joined into the log text. A null array throws here before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int count = 0;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    //记录访问日志
                    BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    // All ids go into a single access log row, written before the deletion runs.
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // The transaction begins after the manager is created and wraps one
                            // manager call that receives the whole id array.
                            businessDB.BeginTransaction();
                            // The count is the manager's result for the whole array, not a per-id
                            // sum computed here.
                            count = tSaleTicketkindManager.SetDeleted(ids, false);
                            businessDB.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// 批量删除实体02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">codes</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int count = 0;
            // Declared before the using blocks and set inside the inner try. It is read only
            // within that try.
            string[] ids = null;
            using (IDbHelper userCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDB = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    { 
                        try
                        {
                            businessDB.Open(this.BusinessDbConnection);
                            tSaleTicketkindManager tSaleTicketkindManager = new tSaleTicketkindManager(businessDB, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup runs outside it. Only the deletion below is transactional.
                            ids = tSaleTicketkindManager.GetProperties(tSaleTicketkindEntity.FieldCode, codes, tSaleTicketkindEntity.FieldId);

                            // The transaction is opened only now, after the Id lookup has
                            // completed.
                            businessDB.BeginTransaction();
                            // The same array-based SetDeleted call as BatchSetDelete, with the
                            // false flag.
                            count = tSaleTicketkindManager.SetDeleted(ids, false);
                            // Commits before the access log row is written. That row lists the
                            // resolved Ids rather than the codes, and it is written only when the
                            // commit succeeded.
                            businessDB.CommitTransaction();

                            //记录访问日志
                            BaseLogManager.Instance.Add(userCenter, userInfo, this.serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            //系统异常日志
                            businessDB.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenter, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDB.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    //系统异常日志
                    BaseExceptionManager.LogException(userCenter, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenter.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

    }
}
