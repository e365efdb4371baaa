/*
 * Serves log records as a WCF service (IncludeExceptionDetailInFaults is set, so clients receive
 * exception details in faults). Every operation opens a user-centre helper, opens a business
 * helper inside it, builds a LogRecordManager on the business helper and hands it the read or
 * write. The user-centre helper only carries audit entries (BaseLogManager) and exception records
 * (BaseExceptionManager); the log-record data itself goes through the business helper. Apart from
 * the two Add overloads at the end, each operation writes a LogUtil text line and runs between
 * StartDebug and EndDebug. Writes that begin a transaction commit after all rows succeed and roll
 * back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>    
    /// 日志记录
    /// </summary> 
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class LogRecordService : MarshalByRefObject, ILogRecordService, ILogRecordServiceAuto
    {
        /// <summary>
        /// 当前服务名
        /// </summary>
        private string serviceName = "LogRecord";
        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数
        /// <summary>
        /// Does no work. The two connection strings are read from BaseSystemInfo by the field
        /// initialisers each time an instance is constructed, so an instance keeps the values
        /// current at that moment even if BaseSystemInfo changes later. The database types, by
        /// contrast, are read from BaseSystemInfo on every call, when each helper is created.
        /// </summary>
        public LogRecordService()
        {
        }
        #endregion

        #region 取得数据表

        /// <summary>
        /// 取得数据表01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">返回字段</param>
        /// <param name="values">目标数据列的所有值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that is handed back to EndDebug at the end of the
            // method. EndDebug sits after the using block, so it runs only when the method
            // completes without an exception; a failing call leaves by the throw and never reaches
            // the closing debug step.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Written to the text log before any database work. userInfo must not be null, since
            // RealName is read here, and values must not be null, since string.Join throws
            // ArgumentNullException on a null array. For fieldName Code and values {a, b} the
            // logged condition reads Code in (a,b).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dataTableResult = new DataTable(LogRecordEntity.TableName);

            // The user-centre helper is created first and wraps the business helper, so it stays
            // open for audit and exception logging for the whole of the business work. The using
            // block disposes it after the finally block below has closed it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {

                    // Opened before the audit entry because BaseLogManager writes that entry
                    // through this helper; calling Add on an unopened helper would come before any
                    // connection exists.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The read is audited before it runs, so an audit entry exists even when the
                    // business query later fails. The method name passed via reflection ties the
                    // entry to this overload.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper takes its engine from BusinessDbType, separately from
                    // UserCenterDbType, so the two helpers can point at different kinds of
                    // database as well as different connection strings.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built per call, bound to this business helper and
                            // to the caller; the service keeps no manager or connection between
                            // calls, so concurrent calls do not share database state through this
                            // class.
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Selects rows whose fieldName column matches one of values. The order
                            // is fixed to the entity's sort-code column here, while the other
                            // GetDataTable overloads let the caller choose a sort and only fall
                            // back to this column.
                            dataTableResult = procedureLogRecordManager.GetDataTable(fieldName, values, LogRecordEntity.FieldSortCode);
                            // The table name is set again on whatever the manager returned, so the
                            // result always carries the entity's table name; a DataTable without a
                            // name cannot be serialised, and this table goes back to a WCF client.
                            dataTableResult.TableName = LogRecordEntity.TableName;

                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are recorded through the user-centre helper,
                            // which is still open at this point, and then rethrown to the outer
                            // catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw;
                            // the enclosing using block then disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also receives whatever the inner catch rethrows, so a business-side failure
                    // is handed to LogException a second time. Failures opening the user-centre
                    // connection or writing the audit entry reach only this catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs after the inner using block has already closed and disposed the
                    // business helper, so the connections are released in reverse order of
                    // opening.
                    userCenterDbHelper.Close();
                }

            }


            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dataTableResult;
        }

        /// <summary>
        /// 取得数据表02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="selectField">返回的字段</param>
        /// <param name="whereSql">Where语句，如：name='张三' and age=21</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The raw selectField, whereSql and sort go into the text log; a null argument prints
            // as nothing because string concatenation treats null as empty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："+selectField+"，条件："+ whereSql+"，排序："+sort);

            // A null or empty sort falls back to the entity's sort-code column; a caller's own
            // sort such as name desc,age is passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = LogRecordEntity.FieldSortCode;
            }

            DataTable dataTableResult = new DataTable(LogRecordEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the query so that an entry exists even when the query fails;
                    // the label names this overload as the second data-table read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // whereSql travels to the manager as a finished condition string, in
                            // the form the parameter documentation shows (name='张三' and age=21);
                            // this method neither checks nor rewrites it.
                            dataTableResult = procedureLogRecordManager.GetDataTable(selectField, whereSql, sort);

                            // Renamed for the same reason as in the first overload: the returned
                            // table must carry a name to be serialised to the client.
                            dataTableResult.TableName = LogRecordEntity.TableName;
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

            return dataTableResult;
        }

        /// <summary>
        /// 取得数据表03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">返回的字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ConvertUtil.ParametersToString renders the condition list for the text log only; the
            // list itself reaches the manager untouched.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT："+selectField+"，条件："+ConvertUtil.ParametersToString(parameters)+"，排序："+sort);

            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as the whereSql overload: without a caller sort, rows are ordered
                // by the sort-code column.
                sort = LogRecordEntity.FieldSortCode;
            }

            DataTable dataTableResult = new DataTable(LogRecordEntity.TableName);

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The manager takes selectField first, then the condition list, then
                            // sort, which differs from the order of this service method's own
                            // parameters.
                            dataTableResult = procedureLogRecordManager.GetDataTable(selectField, parameters, sort);

                            dataTableResult.TableName = LogRecordEntity.TableName;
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

            return dataTableResult;
        }

        /// <summary>
        /// 取得数据表 - 分页
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序，如：name desc,age</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">返回的字段</param>
        /// <param name="whereSql">Where语句，如：name='张三' and age=21</param>
        /// <param name="group">分组，如：id,name,age</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex,
            int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // pageIndex is written to the text log but pageSize and group are not, so the log
            // alone does not tell which page size was requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："+selectField+"，条件："+ whereSql+"，排序："+sort+"，页："+pageIndex);

            DataTable dataTableResult = new DataTable(LogRecordEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Unlike the other reads this bypasses LogRecordManager and calls
                            // DbLogic directly with the table name and the Id column alongside
                            // sort, page and filter. recordCount is assigned by this call; sort is
                            // passed as given, with no fallback to the sort-code column as in
                            // GetDataTable02 and 03.
                            dataTableResult = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                            LogRecordEntity.TableName, LogRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paged table gets the entity's table name as well, so it
                            // serialises like the other results.
                            dataTableResult.TableName = LogRecordEntity.TableName;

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

            return  dataTableResult;
        }

        #endregion

        #region 取属性

        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public LogRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The requested Id appears in the text log before any lookup, so a call that later
            // fails still shows which record was asked for.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            LogRecordEntity entity = null;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);


                            // Looks the record up by primary key; the manager's result is returned
                            // as it comes back, so a null from GetEntity reaches the caller as
                            // null.
                            entity = procedureLogRecordManager.GetEntity(id);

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

            return entity;
        }

        /// <summary>
        /// 根据编号取得实体
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public LogRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logged with the method name rather than a numbered label; the audit label below
            // differs as well.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            LogRecordEntity entity = null;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);


                            // Looks the record up by its Code column; the returned entity, or
                            // null, goes straight to the caller without further checks.
                            entity = procedureLogRecordManager.GetEntityByCode(code);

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

            return entity;
        }

        /// <summary>
        /// 取得 Id 根据编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Declared without a value; the compiler accepts this because the only path to the
            // return runs through the assignment inside the try, and every failure leaves by a
            // throw.
            string valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Reads the Id column of the row whose Code equals code, through the
                            // manager's single-condition GetProperty. For code A01 the result is
                            // that row's Id as a string.
                            valueResult = procedureLogRecordManager.GetProperty(new KeyValuePair<string, object>(LogRecordEntity.FieldCode, code), LogRecordEntity.FieldId);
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

            return valueResult;
        }

        /// <summary>
        /// 取得 Name 根据编号
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, but reading the Name
                            // column of the row whose Code matches.
                            valueResult = procedureLogRecordManager.GetProperty(new KeyValuePair<string, object>(LogRecordEntity.FieldCode, code), LogRecordEntity.FieldName);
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

            return valueResult;
        }

        /// <summary>
        /// 取得 Name 根据 Id
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Condition on the Id column instead of Code; the value returned is
                            // the Name column of that row.
                            valueResult = procedureLogRecordManager.GetProperty(new KeyValuePair<string, object>(LogRecordEntity.FieldId, Id), LogRecordEntity.FieldName);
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

            return valueResult;
        }

        /// <summary>
        /// 取得属性01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The Id and the requested column name are logged together, so the text log shows
            // which column was read for which record.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The condition is fixed to the Id column, while targetField can name
                            // any column; the column name goes to the manager as given.
                            valueResult = procedureLogRecordManager.GetProperty(new KeyValuePair<string, object>(LogRecordEntity.FieldId, id), targetField);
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

            return valueResult;
        }

        /// <summary>
        /// 取得属性02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件值</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value must not be null: ToString is called on it for the log line, so a
            // null value throws NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString () + "，获取数据列：" + targetField);

            string valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The caller's single condition is passed to the manager unchanged,
                            // with the column to read.
                            valueResult = procedureLogRecordManager.GetProperty(parameter, targetField);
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

            return valueResult;
        }

        /// <summary>
        /// 取得属性03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">条件值</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："+ConvertUtil.ParametersToString(parameters)+"，获取数据列："+targetField);

            string valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Several conditions go to the manager in one list; only one string
                            // comes back, whichever value the manager returns for them.
                            valueResult = procedureLogRecordManager.GetProperty(parameters, targetField);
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

            return valueResult;
        }
        #endregion

        #region 设置属性

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新的字段的键值对集合</param>
        /// <returns>返回受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")："+ConvertUtil.ParametersToString(parameters));

            int valueResult = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    // No audit entry is written when the connection opens; write operations like
                    // this one audit after the change so the entry can carry the change text.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The change text is built from id and parameters before the update
                            // runs, and the audit entry carrying it is written only after
                            // SetProperty returns, so a failed update leaves no audit entry.
                            string log = procedureLogRecordManager.GetUpdateLog(id, parameters);
                            // No transaction is begun, so this single update is not wrapped in one
                            // by this method; the returned count comes straight from the manager.
                            valueResult = procedureLogRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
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

            return valueResult;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameter">条件值</param>
        /// <param name="parameters">更新的字段的键值对集合</param>
        /// <returns>返回受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // whereParameter and parameters are both rendered by ConvertUtil.ParametersToString
            // for the text log; only parameters is passed to the update itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int valueResult = 0;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The condition is first resolved to one Id through GetProperty, and
                            // only that Id is updated. The change text, the update and the audit
                            // entry all use the resolved Id rather than the original condition.
                            string id = procedureLogRecordManager.GetProperty(whereParameter, LogRecordEntity.FieldId);

                            string log = procedureLogRecordManager.GetUpdateLog(id, parameters);
                            valueResult = procedureLogRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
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

            return valueResult;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件值</param>
        /// <param name="parameters">更新的字段的键值对集合</param>
        /// <returns>返回受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Condition list and update list are both rendered for the text log before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int valueResult = 0;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Every Id matching the conditions is fetched first; each is then
                            // updated separately with the same parameters.
                            string[] ids = procedureLogRecordManager.GetProperties(whereParameters, LogRecordEntity.FieldId);

                            // valueResult sums the per-row counts, so three matching Ids each
                            // updating one row return 3; no matches returns 0. No BeginTransaction
                            // is called here, unlike SetProperty04 and 05, so nothing in this
                            // method rolls back earlier updates when a later one throws.
                            foreach (string id in ids)
                            {
                                string log = procedureLogRecordManager.GetUpdateLog(id, parameters);
                                valueResult += procedureLogRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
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

            return valueResult;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件列</param>
        /// <param name="values">需要限定的条件列的所有值</param>
        /// <param name="parameter">要更新的键值对</param>
        /// <returns>返回受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join over object[] calls ToString on each value, printing null elements as
            // nothing; a null values array throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":"+string.Join (",",values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int valueResult = 0;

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
                            // update run inside it on the same business helper.
                            businessDbHelper.BeginTransaction();
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Turns the condition column and its allowed values into Ids; with
                            // values {1, 2} matching two rows, ids has two entries.
                            string[] ids = procedureLogRecordManager.GetProperties(name, values, LogRecordEntity.FieldId);

                            foreach (string id in ids)
                            {
                                string log = procedureLogRecordManager.GetUpdateLog(id, parameter);
                                // Uses the manager's single key-value overload; each call's count
                                // is added to valueResult.
                                valueResult += procedureLogRecordManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

                            // Committed only after every Id in the loop has been updated and
                            // audited.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates made in the loop. The audit entries already
                            // written go through the user-centre helper, which is not part of this
                            // transaction.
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

            return valueResult;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="name">条件列</param>
        /// <param name="values">需要限定的条件列的所有值</param>
        /// <param name="parameters">要更新的键值对集合</param>
        /// <returns>返回受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Same text-log layout as SetProperty04, with the full update list rendered instead of
            // a single pair.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int valueResult = 0;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // A name of id in any letter case skips the lookup and treats values
                            // as the Ids themselves; any other column is resolved through
                            // GetProperties. For name ID and values {5, 7}, ids becomes {"5", "7"}
                            // with no query. A null name throws here, inside the try, and is
                            // rolled back and logged like any other failure.
                            if (name.ToLower() != "id")
                            {
                                ids = procedureLogRecordManager.GetProperties(name, values, LogRecordEntity.FieldId);
                            }
                            else
                            {
                                // Null elements become null Ids rather than throwing; they are
                                // passed on to GetUpdateLog and SetProperty as they are.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }


                            foreach (string id in ids)
                            {
                                string log = procedureLogRecordManager.GetUpdateLog(id, parameters);
                                valueResult += procedureLogRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

                            // Commits only after all Ids, looked up or given directly, have been
                            // updated.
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

            return valueResult;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">Id 数组</param>
        /// <param name="updateField">更新的数据列</param>
        /// <param name="updateValues">更新的值</param>
        /// <returns>返回受影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the text log, so null ids or updateValues throw
            // ArgumentNullException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int valueResult = 0;


            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This method audits a start entry before any work, in addition to the one
                    // entry per updated Id in the loop below.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {

                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match. With 3 ids and 2 values the exception is thrown before
                            // BeginTransaction, so no row is updated.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex2 = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                                throw ex2;
                            }
                            businessDbHelper.BeginTransaction();
                            // intCount walks updateValues in step with the foreach over ids. For
                            // ids {a, b} and values {x, y}, row a gets x in updateField and row b
                            // gets y.
                            int intCount=0;
                            foreach (string id in ids)
                            {
                                // One key-value pair is built per Id from updateField and the
                                // paired value; the same pair is built again for the update on the
                                // next line.
                                string log = procedureLogRecordManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[intCount]));
                                valueResult += procedureLogRecordManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[intCount]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                intCount++;
                            }
                            // Reached only when every pair has been applied; any failure in the
                            // loop goes to the rollback below.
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

            return valueResult;
        }

        /// <summary>
        /// 根据编号设置批量属性
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新的数据列</param>
        /// <param name="updateValues">更新的值</param>
        /// <returns>返回受影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Codes and values are joined for the text log, so a null array of either kind throws
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int valueResult = 0;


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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is built; the manager uses
                            // this same business helper, so its updates fall inside the
                            // transaction.
                            businessDbHelper.BeginTransaction();
                            // There is no length check here: intCount indexes updateValues by each
                            // code's position, so fewer values than codes raises
                            // IndexOutOfRangeException inside the try and the earlier updates are
                            // rolled back, while extra values are never read.
                            int intCount = 0;
                            foreach (string code in codes)
                            {

                                // Updates by the Code condition directly, without resolving Ids
                                // first, so no GetUpdateLog text is built; the count returned for
                                // each code is added to valueResult.
                                valueResult += procedureLogRecordManager.SetProperty(
                                    new KeyValuePair<string, object>(LogRecordEntity.FieldCode, code),
                                    new KeyValuePair<string, object>(updateField, updateValues[intCount]));

                                // The audit entry records the code, the field and the new value,
                                // since no change text is available on this path.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),"更新：Code(" + code + ")，字段（"+updateField+"）：" + updateValues[intCount]);
                                intCount++;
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

            return valueResult;
        }
        #endregion

        #region 取属性数组
        /// <summary>
        /// 取多属性01
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">需要限定的条件列的所有值</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values is joined for the text log, so a null array throws ArgumentNullException
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);


            string[] valueResult;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the lookup, so an entry exists even if the read fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Returns the targetField values of the rows whose fieldName is among
                            // values; the array comes straight from the manager.
                            valueResult = procedureLogRecordManager.GetProperties(fieldName, values, targetField);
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


            return valueResult;
        }

        /// <summary>
        /// 取多属性02
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="whereParameters">条件值</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>属性值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："+ConvertUtil.ParametersToString(whereParameters)+"，获取列值数组："+targetField);

            string[] valueResult;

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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The condition list and the column to read are passed unchanged; the
                            // manager's array is returned as it is.
                            valueResult = procedureLogRecordManager.GetProperties(whereParameters, targetField);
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


            return valueResult;
        }
        #endregion

        #region 简单方法
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体类型</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>新流水号</returns>
        public string Add(BaseUserInfo userInfo,LogRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Starts empty and is replaced by the key AddEntity returns; on failure the method
            // throws, so this empty value is never returned.
            string resultValue = string.Empty;
            // statusCode is an out parameter and gets a value up front; statusMessage is assigned
            // only on success, which the compiler allows because the failure path leaves by
            // throwing.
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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);

                            // Inserted without a transaction; the key returned by AddEntity is
                            // what the caller receives as the new serial number.
                            resultValue = procedureLogRecordManager.AddEntity(entity);

                            // Whenever AddEntity returns, the status is OKAdd; GetStateMessage
                            // turns that code into the message text sent back to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = procedureLogRecordManager.GetStateMessage(statusCode);

                            // Audited after the insert so that the entry can include the new key.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + resultValue + ")");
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

            return resultValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entity">实体类型</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">消息</param>
        /// <returns>更新受影响数</returns>
        public int Update(BaseUserInfo userInfo,LogRecordEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int resultValue = 0;
            statusCode = string.Empty;

            string log = string.Empty;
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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);

                            // The change text is built before UpdateEntity runs; the audit entry
                            // written after the update carries it together with entity.Id.
                            log = procedureLogRecordManager.GetUpdateLog(entity);
                            resultValue = procedureLogRecordManager.UpdateEntity(entity);

                            // Set to OKUpdate whenever UpdateEntity returns, whatever row count it
                            // reported, including zero.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = procedureLogRecordManager.GetStateMessage(statusCode);

                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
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
            return resultValue;
        }
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="id">Id</param>
        /// <returns>返回受影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int valueResult = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audited before the change, unlike the writes that audit afterwards, so an
                    // entry exists even when marking the record fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01" , MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The second argument is passed as false in each Id-based SetDeleted
                            // call in this class.
                            valueResult = procedureLogRecordManager.SetDeleted(id, false);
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

            return valueResult;

        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameter">条件值</param>
        /// <returns>返回受影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value must not be null, since ToString is called on it for the text log; a
            // null value throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int valueResult = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {

                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // ToString is called on the value again here for the audit text; this runs
                    // before the business connection is opened.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString ());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so that the
                            // manager's array overload can be used.
                            valueResult = procedureLogRecordManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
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


            return valueResult;

        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>返回受影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int valueResult = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into the audit text before the change
                    // is made.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // The list overload takes the same false second argument as the
                            // Id-based calls.
                            valueResult = procedureLogRecordManager.SetDeleted(parameters, false);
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



            return valueResult;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回受影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int valueResult = 0;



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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Marks by the Code column through the same one-element array overload
                            // as SetDeleted02; the audit entry is written only after the call
                            // returns.
                            valueResult = procedureLogRecordManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(LogRecordEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号："+code);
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

            return valueResult;

        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>新流水号</returns>
        public string BatchAdd(BaseUserInfo userInfo, LogRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Holds the key of the most recently added entity, so only the last new key is
            // returned. An empty array returns string.Empty yet still commits and reports OKAdd.
            string resultValue =string.Empty;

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
                            // The transaction begins before the manager is built, so each
                            // AddEntity in the loop runs inside it on the same business helper.
                            businessDbHelper.BeginTransaction();
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);

                            foreach(LogRecordEntity entity in entities)
                            {
                                // Each entity is inserted and then audited with its new key; a
                                // failure on the third entity rolls back the first two inserts,
                                // but their audit entries, written through the user-centre helper,
                                // are not part of the transaction.
                                resultValue = procedureLogRecordManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + resultValue + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = procedureLogRecordManager.GetStateMessage(statusCode);

                            // Committed after the status is set; a null entities array throws in
                            // the foreach, inside the try, and is rolled back.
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

            return resultValue;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">消息</param>
        /// <returns>更新受影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, LogRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int resultValue = 0;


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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Sums UpdateEntity counts across all entities: updating two entities
                            // that each affect one row returns 2.
                            foreach(LogRecordEntity entity in entities)
                            {
                                // Change text is built per entity before its update and written
                                // with that entity's Id in the audit entry after the update.
                                string log = procedureLogRecordManager.GetUpdateLog(entity);
                                resultValue += procedureLogRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = procedureLogRecordManager.GetStateMessage(statusCode);

                            // Reached only after every entity has been updated and audited; the
                            // status is set just before it.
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
            return resultValue;
        }

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="ids">Id 数组</param>
        /// <returns>返回受影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ids is joined for the text log, so a null array throws before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids));

            int valueResult = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A single audit entry lists all Ids and is written before the change, so it
                    // exists even if the marking later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",",ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {

                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call; the transaction
                            // around it is committed only if that call returns.
                            valueResult = procedureLogRecordManager.SetDeleted(ids, false);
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

            return valueResult;

        }

        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns>返回受影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int valueResult = 0;

            // Declared outside the using blocks but filled and read only inside the try.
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
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup runs outside it; the resolved Ids, not the codes, are what
                            // get marked and audited.
                            ids = procedureLogRecordManager.GetProperties(LogRecordEntity.FieldCode, codes, LogRecordEntity.FieldId);

                            businessDbHelper.BeginTransaction();
                            valueResult = procedureLogRecordManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Audited after the commit, listing the resolved Ids rather than the
                            // codes the caller passed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",",  ids));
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

            return valueResult;
        }
        #endregion

        #region 新增操作日志(用于与其他系统的接口调用时记录日志）

        /// <summary>
        /// Writes one log record straight from the arguments, without StartDebug or EndDebug, a
        /// LogUtil line for the call, or a BaseLogManager audit entry. Failures are written to
        /// LogUtil with their message only and rethrown; BaseExceptionManager is not used here.
        /// </summary>
        public void Add(BaseUserInfo userInfo, string TabCode, string TabNM, string LogText, int Type)
        {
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
                            // Only the text, type, TabCode, TabNM and merchant are set here; any
                            // other column keeps whatever LogRecordEntity starts with or AddEntity
                            // fills in.
                            LogRecordEntity log = new LogRecordEntity();
                            log.LogText = LogText;
                            log.Type = Type;
                            log.TabCode = TabCode;
                            log.TabNM = TabNM;
                            // The merchant comes from the caller's MerchantID, so userInfo must
                            // not be null.
                            log.MerchantInfoID = userInfo.MerchantID;
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);

                            // The key returned by AddEntity is discarded; callers learn of a
                            // failure only through the exception.
                            procedureLogRecordManager.AddEntity(log);
                        }
                        catch (Exception ex)
                        {
                            // Only ex.Message is written, so the text log holds no stack trace for
                            // this failure.
                            LogUtil.WriteLog("LogRecordService调用Add方法异常：" + ex.Message);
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
                    // Also receives what the inner catch rethrows, so a business-side failure
                    // writes the same message to the text log twice.
                    LogUtil.WriteLog("LogRecordService调用Add方法异常：" + ex.Message);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
        }

        /// <summary>
        /// Same as the overload above, except that terminal is also stored on the record.
        /// </summary>
        public void Add(BaseUserInfo userInfo, string terminal, string TabCode, string TabNM, string LogText, int Type)
        {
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
                            LogRecordEntity log = new LogRecordEntity();
                            log.LogText = LogText;
                            log.Type = Type;
                            log.TabCode = TabCode;
                            log.TabNM = TabNM;
                            // Terminal is the only field this overload sets beyond the other Add
                            // overload; null is stored as given.
                            log.Terminal = terminal;
                            log.MerchantInfoID = userInfo.MerchantID;
                            LogRecordManager procedureLogRecordManager = new LogRecordManager(businessDbHelper, userInfo);

                            procedureLogRecordManager.AddEntity(log);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.WriteLog("LogRecordService调用Add方法异常：" + ex.Message);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and failure alike, before
                            // the user-centre helper is closed in the outer finally.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.WriteLog("LogRecordService调用Add方法异常：" + ex.Message);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
        }

        #endregion
    }
}
