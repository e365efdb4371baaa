/*
 * Serves the ticket-collection records of the business database as a WCF service, with every
 * public method following one sequence around TicketLingQuManager calls, or around DbLogic for
 * paging. Each call logs its start through BaseBusinessLogic.StartDebug and LogUtil, then opens a
 * helper on the user-center database, which receives the audit entries and exception logs. Only
 * then does it open a second helper on the business database, where the actual read or write runs.
 * Both helpers are closed in finally blocks and disposed by their using statements, and EndDebug
 * records the end only when no exception escapes. SetProperty04 and 05, the SetBatch methods and
 * the Batch methods wrap their business writes in a transaction, while their audit entries go
 * through the separate user-center connection. An instance holds only its service label and the
 * two connection strings it reads from BaseSystemInfo when it is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 票单领取
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketLingQuService : MarshalByRefObject, ITicketLingQuService, ITicketLingQuServiceAuto
    {
        #region 属性

        /// <summary>
        /// Label passed as the service name to every BaseLogManager audit entry in this class and
        /// included in most LogUtil lines; nothing here reassigns it.
        /// </summary>
        private string serviceName = "TicketLingQu";

        /// <summary>
        /// 用户连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region 公共方法

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 记录开始日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 写日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table named after the entity so the variable has a value before
            // the query; the manager's table replaces it, and if the query throws, the exception
            // propagates and this placeholder is never returned.
            DataTable result = new DataTable(TicketLingQuEntity.TableName);

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try covers the user-center helper: anything thrown while opening it,
                // writing the audit entry or running the inner business block lands in its catch,
                // is logged through userCenterDbHelper and rethrown, and its finally closes that
                // connection.
                try
                {
                    // The user-center connection is opened before the business one because the
                    // audit entry below and both exception logs in this method are written through
                    // it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business database is even opened, so a
                    // query that later fails still leaves a record that it was attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The inner try covers only the business helper; its catch logs through
                        // the still-open user-center helper, which is why this block is nested
                        // inside the outer one.
                        try
                        {
                            // Opening can throw, for example on an unreachable server; the
                            // exception goes to the inner catch, and the finally below still calls
                            // Close on the helper.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built on every call and bound to this call's
                            // business helper and caller, so no connection or manager state is
                            // shared between requests.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);

                            // Selects the rows whose fieldName column holds one of the given
                            // values, ordered by the sort-code column; unlike the other two
                            // GetDataTable overloads, the caller cannot choose the order here.
                            result = serviceManager.GetDataTable(fieldName, values, TicketLingQuEntity.FieldSortCode);
							// Renames the returned table to the entity's table name, so clients
							// always receive that name whatever name the manager produced.
							result.TableName = TicketLingQuEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after logging so the caller still sees the failure; the
                            // exception then also passes through the outer catch before leaving
                            // the method.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both success and failure, before
                            // the outer finally closes the user-center one, so connections are
                            // released in reverse order of opening.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Runs after the whole business block, so the user-center connection stays
                    // open for exception logging until the business work has finished.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only when no exception was thrown, which is also the only path on which
            // EndDebug recorded the end of the call.
            return result;
        }

		/// <summary>
		/// Filters by a raw where clause instead of a field and value list; all three optional
		/// arguments default to null and are handed to the manager as text.
		/// </summary>
		public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 记录开始日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 写日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column, so sort "" or null becomes
            // TicketLingQuEntity.FieldSortCode; the log line above has already recorded the sort
            // exactly as the caller passed it.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketLingQuEntity.FieldSortCode;
            }

            // Placeholder table with the entity name; it is overwritten by the manager result, or
            // abandoned when an exception propagates.
            DataTable result = new DataTable(TicketLingQuEntity.TableName);

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Same two-level structure as the first overload: user-center failures and
                // rethrown business failures are both logged here before being rethrown.
                try
                {
                    // Must be open before the audit entry below, which is written through this
                    // helper.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit label differs from the first overload's, which lets the audit
                    // records tell the three GetDataTable variants apart.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Errors from the business query are logged through the user-center helper
                        // and rethrown to the outer catch.
                        try
                        {
                            // Connects with the business connection string read from
                            // BaseSystemInfo when this service instance was created.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Fresh manager per call, bound to this call's business helper and
                            // caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // selectField and whereSql go through unchanged; only sort has been
                            // defaulted above, so with whereSql null the filter is whatever the
                            // manager applies to a missing condition.
                            result = serviceManager.GetDataTable(selectField, whereSql, sort);
                            // Table name forced to the entity name, matching the other
                            // GetDataTable overloads.
                            result.TableName = TicketLingQuEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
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
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序字段</param>
        /// <param name="parameters">参数数组</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // StartDebug returns a start marker that EndDebug receives at the end; it is taken
            // before the log write and the connections, so their time counts too.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the pair list into text for this log line only;
            // the list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);


            // Same default as the raw-SQL overload: an empty or null sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketLingQuEntity.FieldSortCode;
            }

            // Empty table named after the entity, replaced by the query result.
            DataTable result = new DataTable(TicketLingQuEntity.TableName);

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope; exceptions from the business block below are logged here
                // again before they leave the method.
                try
                {
                    // Opened first so the audit entry and the exception logs have a connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the query, recorded even if the query fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business-database scope for the filtered read.
                        try
                        {
                            // Opens the business database for this call only; it is closed in the
                            // finally below.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's business helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Passes selectField before parameters, the reverse of this method's
                            // own argument order; each pair is a column name and the value it must
                            // match.
                            result = serviceManager.GetDataTable(selectField, parameters, sort);
							// Keeps the returned table name consistent with the other read
							// methods.
							result.TableName = TicketLingQuEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows so the outer catch and then the caller receive the same
                            // exception object.
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection, even when the query throws.
                            businessDbHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Exceptions from the business block reach this catch after the inner one, so
                    // both log them through the user-center helper.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection last.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the filtered table; EndDebug ran just before, only on this successful path.
            return result;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序字段</param>
        /// <param name="whereSql">条件</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike GetDataTable02 and 03, no default is applied to sort here; it goes to DbLogic
            // exactly as given, null or empty included.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the requested page index with the filter and sort; pageSize and group are not
            // written to this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder with the entity table name, replaced by the page that DbLogic returns.
            DataTable result = new DataTable(TicketLingQuEntity.TableName);

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Outer scope for the user-center helper, as in the other methods.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the page query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Inner scope for the paged business query.
                        try
                        {
                            // Business connection opened for this call only.
                            businessDbHelper.Open(BusinessDbConnection);

							// Paging calls DbLogic directly instead of TicketLingQuManager,
							// passing the table name, the Id column, the sort, the page index and
							// size, the column list, the where clause and the grouping;
							// recordCount is assigned only by this call, which compiles because
							// every path that skips it ends in a thrown exception.
							result = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, TicketLingQuEntity.TableName, TicketLingQuEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
							// Renames the page table to the entity name, as the other read methods
							// do.
							result.TableName = TicketLingQuEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging; recordCount is then never seen by the
                            // caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the page query
                            // succeeded.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows failures from the user-center helper and from the inner
                    // block.
                    throw ex;
                }
                finally
                {
                    // Releases the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the requested page; the total row count travels separately in recordCount.
            return result;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">实体Id</param>
        /// <returns></returns>
        public TicketLingQuEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start marker for the timing recorded by EndDebug at the end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id is logged as given, before any lookup is attempted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager answers; whatever GetEntity returns for the id is
            // passed back unchanged.
            TicketLingQuEntity result = null;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for audit and exception logging.
                try
                {
                    // Opened before the audit entry below needs it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry recorded before the lookup, so failed lookups are audited too.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business-database scope for the single-entity read.
                        try
                        {
                            // Opens the business database for this lookup.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Loads the entity by its Id through the manager.
                            result = serviceManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows to the outer catch, which logs the same exception again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows anything that escaped the business block or the
                    // user-center setup.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's entity as-is.
            return result;
        }

        /// <summary>
        /// 按编号得到实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param> 
        /// <returns></returns>
        public TicketLingQuEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // The same call as MethodInfo.GetCurrentMethod elsewhere in this class, because that
            // static method is declared on MethodBase and MethodInfo inherits it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logs the requested code before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager returns an entity for the code.
            TicketLingQuEntity result = null;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope; the business block below is nested inside it.
                try
                {
                    // Needed first for the audit entry and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business-database scope for the lookup by code.
                        try
                        {
                            // Opens the business connection for this call.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Fresh manager bound to this call's helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Looks the entity up by its code column rather than its Id.
                            result = serviceManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging, passing the exception to the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows failures that reached the outer scope.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns whatever the manager found for the code.
            return result;
        }

        /// <summary>
        /// 按编号得到Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for the EndDebug timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the code whose Id is requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the return below compiles because every path that reaches
            // it passes through the assignment at the manager call.
            string result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for audit and exception logs.
                try
                {
                    // Opened before the audit entry below.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope for the lookup.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Filters on the code column and reads the Id column, so a code is
                            // turned into its Id by the same single-value GetProperty that backs
                            // GetProperty01 and 02.
                            result = serviceManager.GetProperty(new KeyValuePair<string, object>(TicketLingQuEntity.FieldCode, code), TicketLingQuEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows to the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows anything that escaped.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the Id text exactly as the manager produced it.
            return result;
        }

        /// <summary>
        /// 按编号得到名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Start marker for the EndDebug timing.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the code whose name is requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only by the manager call; any other path throws.
            string result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database for this lookup.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Same code filter as GetIdByCode, but reads the Name column instead
                            // of the Id column.
                            result = serviceManager.GetProperty(new KeyValuePair<string, object>(TicketLingQuEntity.FieldCode, code), TicketLingQuEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the name text from the manager.
            return result;
        }

        /// <summary>
        /// 按ID得到名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">编号</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Start marker; the parameter Id is the entity's Id value, not a column name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the Id whose name is requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only at the manager call.
            string result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Filters on the Id column and reads the Name column, the Id-keyed
                            // counterpart of GetNameByCode.
                            result = serviceManager.GetProperty(new KeyValuePair<string, object>(TicketLingQuEntity.FieldId, Id), TicketLingQuEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the name text from the manager.
            return result;
        }

        /// <summary>
        /// 获取属性ById
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">实体Id</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column of one row chosen by Id; targetField names the column and is
            // passed through unchecked.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs both the Id and the requested column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Wraps the Id in a single Id-column filter, so this is GetProperty02
                            // with the key fixed to the Id column.
                            result = serviceManager.GetProperty(new KeyValuePair<string, object>(TicketLingQuEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the column value as text.
            return result;
        }


        /// <summary>
        /// 获取属性ByParameter
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">过滤器</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column from the row matching a single column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a null Value ends
            // the call here with a NullReferenceException, before any audit entry or exception log
            // is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The filter pair goes to the manager unchanged.
                            result = serviceManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the column value as text.
            return result;
        }

        /// <summary>
        /// 获取属性ByFilter
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">过滤器</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Like GetProperty02 but with a list of column/value pairs as the filter.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString renders the whole filter list into this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The filter list goes to the manager unchanged.
                            result = serviceManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the column value as text.
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">实体Id</param>
        /// <param name="parameters">键值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with the given Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the Id and the new values before anything is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the update returns; it holds the count that SetProperty reports.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope; unlike the read methods, no audit entry is written on entry
                // here.
                try
                {
                    // Opened first because the audit entry after the update is written through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope for the update.
                        try
                        {
                            // Opens the business database; no transaction is started for this
                            // single-row update.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The change description is built before the update runs, so anything
                            // GetUpdateLog reads from the row reflects the state before the
                            // change.
                            string content = serviceManager.GetUpdateLog(id, parameters);
                            // Applies all pairs to the row with this Id and keeps the count that
                            // SetProperty returns.
                            result = serviceManager.SetProperty(id, parameters);
                            // Audit entry written only after the update returned, carrying the Id
                            // and the description built before it.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + content);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging; no audit entry exists for a failed update.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count from the update.
            return result;
        }

        /// <summary>
        /// 设置属性By条件
        /// </summary>
        /// <param name="whereParameter">条件值</param>
        /// <param name="parameters">键值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row picked by one column/value filter.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the filter and the new values before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Stays 0 unless the update returns.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope; the audit entry comes only after the update.
                try
                {
                    // Opened first for the later audit entry and for exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope; no transaction wraps the lookup and the update.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Resolves the filter to one Id through the single-value GetProperty
                            // and then updates by that Id, so only that one row changes even if
                            // several rows match the filter, and the audit reports that Id.
                            string id = serviceManager.GetProperty(whereParameter, TicketLingQuEntity.FieldId);
                            // Description built before the update, from the resolved Id.
                            string content = serviceManager.GetUpdateLog(id, parameters);
                            // Applies the new values to the resolved row.
                            result = serviceManager.SetProperty(id, parameters);
                            // Audit entry after a successful update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + content);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the update count.
            return result;
        }

        /// <summary>
        /// 设置属性By条件
        /// </summary>
        /// <param name="whereParameters">条件值</param>
        /// <param name="parameters">键值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of column/value filters, one row at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the filter list and the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the counts from each row update.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for the per-row audit entries.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope; this method opens no transaction, so rows updated before
                        // a failure are not rolled back by this method.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Collects all matching Ids before updating any, so the updates below
                            // cannot change which rows were selected.
                            string[] ids = serviceManager.GetProperties(whereParameters, TicketLingQuEntity.FieldId);
                            // Each Id gets its own description, update and audit entry; for
                            // example three matched Ids each updated once give a result of 3, and
                            // no match gives 0 with no audit entries.
                            foreach (string id in ids)
                            {
                                // Description built before this row is changed.
                                string content = serviceManager.GetUpdateLog(id, parameters);
                                // Adds this row's count to the running total.
                                result += serviceManager.SetProperty(id, parameters);
                                // One audit entry per updated row.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + content);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 设置属性By条件
        /// </summary>
        /// <param name="values">值</param>
        /// <param name="name">属性字段</param>
        /// <param name="parameter">键值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose name column holds one of the given
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join over the object values writes each one's text into the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates the per-row counts.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for audit and exception logs.
                try
                {
                    // Opened first; audit entries go through it while the business transaction is
                    // still open.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope holding the transaction.
                        try
                        {
                            // The business connection must be open before the transaction can
                            // begin.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup, every
                            // update and the commit share it, and a failure in any of them reaches
                            // the catch that rolls back.
                            businessDbHelper.BeginTransaction();
                            // Manager built on the helper that now carries the transaction.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Resolves the matching rows to their Ids.
                            string[] ids = serviceManager.GetProperties(name, values, TicketLingQuEntity.FieldId);
                            // Updates each matched row with the same single pair.
                            foreach (string id in ids)
                            {
                                // Description built before the row changes.
                                string content = serviceManager.GetUpdateLog(id, parameter);
                                // Adds this row's count.
                                result += serviceManager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, outside the
                                // business transaction, so a later rollback leaves the entries for
                                // earlier rows in place.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + content);
                            }
                            // Commits only after every row was updated without an exception.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates made in this call before the exception is logged
                            // and rethrown.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rolling back and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 设置属性By条件
        /// </summary>
        /// <param name="values">值</param>
        /// <param name="name">属性字段</param>
        /// <param name="parameters">键值</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but with a list of pairs and a shortcut when the filter column
            // is the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the filter column, its values and the new values.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-row counts.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for audit and exception logs.
                try
                {
                    // Opened first for the audit entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope holding the transaction.
                        try
                        {
                            // Must be open before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Transaction opened before the Id lookup so lookup and updates share
                            // it.
                            businessDbHelper.BeginTransaction();
                            // Manager built on the transactional helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);

                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // When name is "id" in any letter case, for example "ID" or "Id",
                            // which lower to "id", the values are used directly as Ids: each
                            // non-null value becomes its ToString text, so 42 becomes "42", and a
                            // null value stays null. Any other column name is resolved to Ids
                            // through GetProperties, and a null name throws at ToLower inside the
                            // try, which rolls the transaction back.
                            if (name.ToLower() != "id")
                                ids = serviceManager.GetProperties(name, values, TicketLingQuEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each Id gets its own description, update and audit entry.
                            foreach (string id in ids)
                            {
                                // Description built before the row changes.
                                string content = serviceManager.GetUpdateLog(id, parameters);
                                // Adds this row's count.
                                result += serviceManager.SetProperty(id, parameters);
                                // Audit entry through the user-center connection, which is not
                                // part of the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + content);
                            }
                            // Commits only once every row has been updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update of this call before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 批量设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">实体Id数组</param>
        /// <param name="updateField">数据库字段名称</param>
        /// <param name="updateValues">数据库字段值</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column to a different value on each row, pairing ids[i] with
            // updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs both arrays in full before any check is made.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates the per-row counts.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for audit and exception logs.
                try
                {
                    // Opened first for the audit entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Start marker entry, written before the length check, so it is recorded even
                    // when the arrays do not match.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope for the paired updates.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);

                            // The two arrays must be the same length; for example three Ids with
                            // two values throw here, before the transaction begins and before any
                            // row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed.
                            businessDbHelper.BeginTransaction();
                            // Position in updateValues, kept in step with the foreach over ids.
                            int i = 0;
                            // Each Id receives the value at its own position.
                            foreach (string id in ids)
                            {
                                // For example ids {"a","b"} with values {"1","2"} give a the value
                                // "1" and b the value "2"; the description is built before the row
                                // changes.
                                string content = serviceManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Updates this row's single field and adds its count.
                                result += serviceManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per row, through the user-center connection.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + content);
                                // Moves to the value for the next Id.
                                i = i + 1;
                            }
                            // Commits after all pairs were applied.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the paired updates before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 批量设置批量属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">实体编号数组</param>
        /// <param name="updateField">数据库字段名称</param>
        /// <param name="updateValues">数据库字段值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same pairing as SetBatchProperties, but rows are matched by code instead of Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the codes and values in full.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates the per-code counts.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for audit and exception logs.
                try
                {
                    // Opened first for the audit entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope holding the transaction.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Transaction begins after the manager is built; no length check is
                            // made in this method.
                            businessDbHelper.BeginTransaction();
                            // Index into updateValues, kept in step with codes.
                            int i = 0;
                            // Each code receives the value at its own position.
                            foreach (string code in codes)
                            {
								// Updates through a code-column filter directly, with no Id lookup
								// and no update description; if updateValues is shorter than codes
								// the indexing throws and the transaction is rolled back, while
								// surplus values are never read.
								result += serviceManager.SetProperty(new KeyValuePair<string, object>(TicketLingQuEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
								// The audit entry records the code, the field and the new value,
								// since no description was built.
								BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the value for the next code.
                                i = i + 1;
                            }
                            // Commits once every code was processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates made in this call.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }


        /// <summary>
        /// 获取属性数组ByName
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row whose fieldName column holds one of the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the filter as "fieldName in (values)" and the target column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only by the manager call.
            string[] result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The same manager lookup that SetProperty04 and 05 use to turn values
                            // into Ids, here with any target column.
                            result = serviceManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the array exactly as the manager built it.
            return result;
        }

        /// <summary>
        /// 获取属性数组ByParameters
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Reads one column from every row matching a list of column/value filters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the rendered filter list and the target column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only by the manager call.
            string[] result;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit and exception logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The same lookup SetProperty03 uses to collect the Ids it updates.
                            result = serviceManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's array.
            return result;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, TicketLingQuEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and reports the outcome through the two out parameters as well as
            // the return value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the call only; the entity's content is not written to this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Empty until AddEntity returns.
            string result = string.Empty;
            // statusCode is cleared up front while statusMessage is assigned only after a
            // successful insert; the method still compiles because every path that skips that
            // assignment ends in a throw.
            statusCode = string.Empty;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for the audit entry and exception logs.
                try
                {
                    // Opened first so the audit entry after the insert can be written.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope for the insert; no transaction is opened for a single
                        // entity.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // result is whatever AddEntity returns, and the audit entry below
                            // records it as the new Id.
                            result = serviceManager.AddEntity(entity);
                            // The success code is set only once the insert has returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into its message text.
                            statusMessage = serviceManager.GetStateMessage(statusCode);
                            // Audit entry written after the insert, carrying the returned Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging; neither out value reaches the caller.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the value from AddEntity.
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, TicketLingQuEntity entity, out string statusCode, out string statusMessage)
        {
            // Saves a whole entity and reports the outcome through the out parameters.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the call only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Stays 0 unless UpdateEntity returns.
            int result = 0;
            // Cleared first; statusMessage is set only on success.
            statusCode = string.Empty;
            // Declared outside the try so it holds the change description for the audit entry.
            string content = string.Empty;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for the audit entry and exception logs.
                try
                {
                    // Opened first for the later audit entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope for the update.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Description built before UpdateEntity runs, so anything it reads
                            // from the stored row reflects the state before the change.
                            content = serviceManager.GetUpdateLog(entity);
                            // Writes the entity and keeps the count it reports.
                            result = serviceManager.UpdateEntity(entity);
                            // Success code set only after the update returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text looked up for the success code.
                            statusMessage = serviceManager.GetStateMessage(statusCode);
                            // Audit entry after the update, with the entity's Id and the
                            // description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + content);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the update count.
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">实体Id</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the Id before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Stays 0 unless the manager returns.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the audit entry is written before the deletion,
                    // so it exists even if the deletion then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper and caller.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Marks the row by Id with false as the second argument, the same
                            // value every SetDeleted call in this class passes.
                            result = serviceManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }

        /// <summary>
        /// 按条件设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">筛选器</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks as deleted the rows matching one column/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // As in GetProperty02, a null Value throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Stays 0 unless the manager returns.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the deletion, repeating the filter text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Wraps the single pair in a one-element array to call the manager's
                            // array overload.
                            result = serviceManager.SetDeleted(new KeyValuePair<string, object>[]{ parameter });
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }
        

        /// <summary>
        /// 按条件列表设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">筛选器列表</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks as deleted the rows matching a list of column/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the rendered filter list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager returns.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the filter list, written before the deletion.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The filter list goes to the manager together with the same false
                            // flag as the Id overload.
                            result = serviceManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }

        /// <summary>
        /// 根据编码删除记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks as deleted the rows with the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the code before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Stays 0 unless the manager returns.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first; here the audit entry comes after the deletion.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Builds a code-column filter and passes it straight to the manager's
                            // single-pair overload.
                            result = serviceManager.SetDeleted(new KeyValuePair<string, object>(TicketLingQuEntity.FieldCode, code));
                            // Audit entry written only when the deletion returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketLingQuEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the call only; the entities are not written to this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Holds the Id from the latest insert; with an empty array it stays empty.
            string result = string.Empty;
            // Cleared first; statusMessage is set only after every insert succeeded.
            statusCode = string.Empty;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for the per-entity audit entries.
                try
                {
                    // Opened first for the audit entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope holding the transaction.
                        try
                        {
                            // Must be open before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every insert, so a failure on any entity
                            // undoes the earlier ones.
                            businessDbHelper.BeginTransaction();
                            // Manager built on the transactional helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Inserts the entities in array order.
                            foreach (TicketLingQuEntity entity in entities)
                            {
                                // Overwritten on each pass, so the method returns only the last
                                // entity's Id; for example three entities return the third one's
                                // Id.
                                result = serviceManager.AddEntity(entity);
                                // One audit entry per insert, through the user-center connection,
                                // which the rollback does not affect.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set even when the array was empty, in which case nothing was
                            // inserted.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for the success code.
                            statusMessage = serviceManager.GetStateMessage(statusCode);
                            // Commits after the status is set; if the commit throws, the catch
                            // rolls back and rethrows.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert made in this call.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the last inserted Id, or the empty string for an empty array.
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketLingQuEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the call only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates the counts from each entity.
            int result = 0;
            // Cleared first; statusMessage is set only on success.
            statusCode = string.Empty;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope for the audit entries.
                try
                {
                    // Opened first for the per-entity audit entries.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope holding the transaction.
                        try
                        {
                            // Must be open before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every update.
                            businessDbHelper.BeginTransaction();
                            // Manager built on the transactional helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // Updates the entities in array order.
                            foreach (TicketLingQuEntity entity in entities)
                            {
                                // Description built before this entity's update, as in Update.
                                string content = serviceManager.GetUpdateLog(entity);
                                // Adds this entity's count; for example two entities updated once
                                // each give 2.
                                result += serviceManager.UpdateEntity(entity);
                                // One audit entry per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + content);
                            }
                            // Success code set after all updates returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for the success code.
                            statusMessage = serviceManager.GetStateMessage(statusCode);
                            // Commits once every entity has been updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this call.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 根据批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">Id数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks a set of rows as deleted by Id in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs all Ids joined by commas.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Stays 0 unless the manager returns.
            int result = 0;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first for the audit entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A single audit entry lists every Id and is written before the deletion runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope holding the transaction.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager built before the transaction begins; it uses the same helper
                            // either way.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The transaction covers only the one call below.
                            businessDbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call, with the same
                            // false flag as the other SetDeleted calls.
                            result = serviceManager.SetDeleted(ids, false);
                            // Commits the deletion.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }
        /// <summary>
        /// 根据编号批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号数组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Marks rows as deleted by code: first turns the codes into Ids, then deletes by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Logs the codes before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Stays 0 unless the deletion returns.
            int result = 0;
            // Declared outside the try; it is filled by the lookup below.
            string[] ids = null;

            // 创建用户中心数据库访问对象
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // User-center scope.
                try
                {
                    // Opened first; the audit entry is written only after the commit.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // 创建业务数据库访问对象
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // Business scope.
                        try
                        {
                            // Opens the business database.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Manager bound to this call's helper.
                            TicketLingQuManager serviceManager = new TicketLingQuManager(businessDbHelper, userInfo);
                            // The code-to-Id lookup runs before the transaction begins, so it
                            // reads outside the transaction that performs the deletion.
                            ids = serviceManager.GetProperties(TicketLingQuEntity.FieldCode, codes, TicketLingQuEntity.FieldId);
                            // The transaction covers only the deletion below.
                            businessDbHelper.BeginTransaction();
                            // Marks every resolved Id as deleted in one call.
                            result = serviceManager.SetDeleted(ids, false);
                            // Commits the deletion.
                            businessDbHelper.CommitTransaction();
                            // Audit entry after the commit, listing the resolved Ids rather than
                            // the codes; for example codes {"c1","c2"} resolving to Ids {"7","9"}
                            // are logged as "Id：7,9".
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before logging and rethrowing.
                            businessDbHelper.RollbackTransaction();
                            // 输出异常日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 输出异常日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Logs and rethrows escaped exceptions.
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }

            // 记录结束日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the resolved Ids.
            return result;
        }

        #endregion
    }
}
