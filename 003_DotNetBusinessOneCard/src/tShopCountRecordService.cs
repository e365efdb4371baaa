/*
 * Exposes create, read, update and soft-delete operations on tShopCountRecord rows as a service
 * whose fault messages carry exception details, with every public method following the same fixed
 * sequence. A call starts a debug timer, writes a text log line, then opens two connections:
 * dbHelper on the user-center database, used only for operation and exception logging, and
 * bdbHelper on the business database, where a tShopCountRecordManager built on it does the real
 * data work. Both connections are closed in finally blocks, innermost first, and EndDebug runs
 * only when no exception escaped. The only state the methods share is the service label and the
 * two connection strings, held in fields; every connection and manager is created fresh per call.
 * The batch and multi-row write methods wrap their business-database work in a transaction on
 * bdbHelper, while log entries go through dbHelper and are outside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tShopCountRecord 操作安全控制级别为低
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tShopCountRecordService : MarshalByRefObject, ItShopCountRecordService, ItShopCountRecordServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry and embedded in each text
        /// log line, so log records from this class can be told apart from other services.
        /// </summary>
        private String serviceName = "tShopCountRecord";

        /// <summary>
        /// Captured once when the instance is built by the field initializer, so a later change to
        /// BaseSystemInfo.UserCenterDbConnection does not reach an instance that already exists;
        /// this connection carries only log and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Also captured at construction; every manager in this class works against this business
        /// connection, so the table's data lives in this database and not in the user-center one.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
 
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The integer returned here is a start marker handed back to EndDebug at the end of
            // the method; because EndDebug sits after the using block, a call that throws never
            // reaches it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is rendered by joining values with commas, so fieldName "Code" and
            // values {"A","B"} log as "Code in (A,B)". userInfo and values must be non-null,
            // because RealName and string.Join are evaluated here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the entity's table name; it is replaced wholesale
            // by the manager's result, so this instance is only returned if the manager call
            // assigns something else and that path is never taken without an exception.
            DataTable returnValue = new DataTable(tShopCountRecordEntity.TableName);
            // Created from the user-center database type, not the business type; the using block
            // disposes it even when an exception is rethrown, in addition to the explicit Close in
            // finally.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection has to be open before BaseLogManager.Add below,
                    // because that call writes through this helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the query runs, so an attempt is
                    // recorded even when the business query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened inside its own try so its finally
                            // closes it regardless of whether the manager call succeeds.
                            bdbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the business helper and the caller's
                            // userInfo; every read and write it performs goes through bdbHelper.
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Rows whose fieldName column matches any entry in values come back
                            // ordered by the entity's sort-code column; the caller cannot choose
                            // another order in this overload.
                            returnValue = manager.GetDataTable(fieldName, values, tShopCountRecordEntity.FieldSortCode);
                            // Reassigning the name after the manager call makes the returned table
                            // always carry the entity's table name, whatever name the manager's
                            // table had.
                            returnValue.TableName = tShopCountRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Business-side failures are recorded through the user-center helper,
                            // since that is where exception records are kept.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            // After rethrowing, the outer catch receives the same exception and
                            // logs it a second time before rethrowing it to the caller.
                            throw exception;
                        }
                        finally
                        {
                            // Runs on both success and failure, so the business connection is
                            // closed before control returns to the user-center block.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Catches failures from opening the user-center connection, from the access
                    // log and anything rethrown by the inner catch, and records them through
                    // dbHelper.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        // Closes the user-center connection last, after the business connection
                        // has already been closed by the inner finally.
                        dbHelper.Close();
                    }
            }
            // Reached only on the success path; paired with the StartDebug value taken on entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="selectField">返回数据列字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Timer start for this overload, which returns columns, condition and order chosen by
            // the caller rather than a fixed IN list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereSql and sort are logged exactly as supplied, so a null value simply appears as
            // an empty piece of the message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so the manager
            // always receives an ordering; for example sort "" becomes
            // tShopCountRecordEntity.FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tShopCountRecordEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(tShopCountRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access record is written before the query, so it exists even for queries
                    // that later fail.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // selectField and whereSql pass through unchanged to the manager; only
                            // sort has been defaulted by this method.
                            returnValue = manager.GetDataTable(selectField, whereSql, sort);
                            // 设置返回的视图表名称
                            returnValue.TableName = tShopCountRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center connection, then rethrown and
                            // logged again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the query succeeded.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Handles failures from the user-center side and the rethrown business failure
                    // alike.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped whenever an exception leaves the method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="selectField">查询结果返回数据列，多个以逗号隔开</param>
        /// <param name="sort">排序，多个以逗号隔开</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Timer start for the overload that takes conditions as key/value pairs instead of SQL
            // text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for the log line;
            // the list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the SQL-text overload: an empty or null sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tShopCountRecordEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(tShopCountRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the business query, so failed reads still leave an access
                    // record.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The manager receives the field list first and the conditions second,
                            // an order that differs from this method's own parameter list.
                            returnValue = manager.GetDataTable(selectField, parameters, sort);
                            // 设置返回的视图表名称
                            returnValue.TableName = tShopCountRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch after the rethrow.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Business connection closed on every path out of the inner try.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final recording point for any exception before it reaches the caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached when both connections closed without an exception escaping.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取分页数据集
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="selectField">查询结果返回数据列，多个以逗号隔开</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组语句，不含GROUP BY</param>
        /// <param name="sort">排序，不含ODER BY</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <returns>分页数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timer start for the paged read; unlike the other reads, sort is a required parameter
            // and is not defaulted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is logged; pageSize and group do not appear in the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable returnValue = new DataTable(tShopCountRecordEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the paged query runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before DbLogic is called because DbLogic receives the helper
                            // directly and reads through it.
                            bdbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic rather than the manager, with the table
                            // name and the Id column passed as key; recordCount is an out
                            // parameter filled by DbLogic, and because the method throws on any
                            // failure, callers only ever see it assigned on a normal return.
                            returnValue = DbLogic.GetDataTableByPage(bdbHelper, out recordCount, tShopCountRecordEntity.TableName, tShopCountRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // 设置返回的视图表名称
                            returnValue.TableName = tShopCountRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged through the user-center helper, then rethrown to the outer
                            // catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection regardless of the paging outcome.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Outermost recording point for paging failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped if paging threw.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="id">Id</param>
        /// <returns>实体类</returns>
        public tShopCountRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timer start for a single-entity read by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id is logged as given; a null id appears as an empty value in the message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager call assigns it; whatever the manager returns for a
            // missing row is handed back unchanged.
            tShopCountRecordEntity returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The manager resolves the Id against the business table and builds
                            // the entity.
                            returnValue = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point before the exception reaches the caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 通过编号取实体
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="code">编号</param>
        /// <returns>实体类</returns>
        public tShopCountRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Timer start for the read that locates an entity by its code column rather than its
            // Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged verbatim before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Remains null unless the manager assigns a result.
            tShopCountRecordEntity returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the lookup by code.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Matching is done by the manager against the code column.
                            returnValue = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Outermost logging of any failure.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取Id(按编号精确查找)
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Timer start for translating a code into its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; the compiler accepts this because the only normal path to
            // the return assigns it and every other path throws.
            String returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Builds a single Code = code condition and asks the manager for the
                            // Id column of the matching row; for example code "S01" yields the Id
                            // of the row whose code is "S01".
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tShopCountRecordEntity.FieldCode, code), tShopCountRecordEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取Name(按编号精确查找)
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="code">编号,精确匹配</param>
        /// <returns>name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Timer start for translating a code into a name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only on the normal path; every failure path throws.
            String returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode but reading the name
                            // column instead of the Id column.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tShopCountRecordEntity.FieldCode, code), tShopCountRecordEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Outermost logging.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取Name(按ID精确查找)
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="Id">Id</param>
        /// <returns>name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Timer start for translating an Id into a name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only when the lookup succeeds.
            String returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The condition is Id = Id and the returned column is the name column.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tShopCountRecordEntity.FieldId, Id), tShopCountRecordEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 取列值(按ID查询)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        /// <param name="targetField">要取的列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Timer start for reading an arbitrary column of the row with a given Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the Id and the requested column name are logged before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Assigned only on the normal path.
            String returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // targetField is passed to the manager as given, so the caller picks
                            // which column of the Id-matched row is returned.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(tShopCountRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again after the rethrow.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter">条件键值对</param>
        /// <param name="targetField">返回的属性字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timer start for reading a column by a single caller-supplied condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null here, because ToString is called on it for the log
            // line before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only when the manager call returns normally.
            String returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The condition and target column go to the manager untouched; which
                            // row answers when several match is decided by the manager.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">条件键值队</param>
        /// <param name="targetField">返回的属性字段</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Timer start for reading a column under several conditions at once.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered to text for the log by ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Assigned only on the normal path.
            String returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // All conditions are handed to the manager in one call.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置列值(按ID查询)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新键值队</param>
        /// <returns>影响的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Timer start for updating columns of one row by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the Id and the column/value pairs are logged before anything is changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the update returns a row count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no access record is written on open; the only
                    // operation log entry is written after the update succeeds.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // row reflects the values before the change; calling it afterwards
                            // would see the new values.
                            String updateLog = manager.GetUpdateLog(id, parameters);
                            // The manager writes all supplied column/value pairs to the row with
                            // this Id and returns the affected row count.
                            returnValue = manager.SetProperty(id, parameters);
                            // Written only after a successful update, and carries the Id together
                            // with the update description built before the change.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置列值(按条件查询，且必须只有一条记录符合条件)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameter">条件，必须只有一条记录符合条件</param>
        /// <param name="parameters">更新键值队</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Timer start for an update whose target row is found by a single condition instead of
            // an Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered through ParametersToString for
            // the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Stays 0 unless the update returns a count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; logging happens only after the update.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Resolves the condition to a single Id first; only that one row is
                            // updated, so the caller must make the condition select the intended
                            // record.
                            string id = manager.GetProperty(whereParameter, tShopCountRecordEntity.FieldId);
                            // Built before the update so it reflects the row as it was before this
                            // call.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Updates by the resolved Id rather than by the original condition.
                            returnValue = manager.SetProperty(id, parameters);
                            // The log entry names the resolved Id, not the condition used to find
                            // it.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置列值(按条件批量)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新键值队</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Timer start for updating every row that matches a set of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Conditions and updates are both logged as text before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the per-row counts from the loop below.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; one log entry is written per updated row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun here, unlike SetProperty04 and
                            // SetProperty05, so each per-row update is issued on its own.
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Resolves the conditions into the list of matching Ids before any row
                            // is changed.
                            string[] ids = manager.GetProperties(whereParameters, tShopCountRecordEntity.FieldId);
                            // Each Id gets its own update log, update and operation record; with
                            // no Ids the loop does nothing and the method returns 0.
                            foreach (string id in ids)
                            {
                                // Built per row before that row is updated.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts add up per row, so three Ids each affecting one row
                                // return 3.
                                returnValue += manager.SetProperty(id, parameters);
                                // One operation record per updated row, naming its Id.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name"></param>
        /// <param name="values"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Timer start for setting one column/value pair on every row whose name column matches
            // any of the given values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null because string.Join runs on it here; the pair is rendered
            // through ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");
            // Accumulates per-row counts.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; records are written per updated row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // All lookups and updates below run inside one transaction on the
                            // business connection.
                            bdbHelper.BeginTransaction();
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Finds the Ids of rows whose name column equals any entry in values;
                            // matching rows are then updated one at a time by Id.
                            string[] ids = manager.GetProperties(name, values, tShopCountRecordEntity.FieldId);
                            // Each matched Id is updated inside the transaction; an empty match
                            // leaves the count at 0 and still commits.
                            foreach (string id in ids)
                            {
                                // Built before the row changes so it reflects prior values.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Sums the affected counts across rows.
                                returnValue += manager.SetProperty(id, parameter);
                                // Operation records go through dbHelper, so they are outside the
                                // transaction on bdbHelper.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every row has been updated without an
                            // exception.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Any exception inside the inner try undoes the business-database
                            // changes made so far; the rollback applies to bdbHelper only.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name"></param>
        /// <param name="values"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Timer start for the multi-pair variant of the update-by-value-list method, with a
            // shortcut when the match column is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join in this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates per-row counts.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; records are written per updated row.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // The lookup and every update below share one transaction on the
                            // business connection.
                            bdbHelper.BeginTransaction();
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Filled by one of the two branches below before the loop runs.
                            string[] ids = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all take the
                            // direct-Id branch; name must be non-null or ToLower throws inside the
                            // try and the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // For any other column, matching rows are looked up and their Ids
                                // collected.
                                ids = manager.GetProperties(name, values, tShopCountRecordEntity.FieldId);
                            }
                            else
                            {
                                // The values are used as Ids directly with no lookup: {5, "7"}
                                // becomes {"5", "7"} and a null entry stays null, so no check is
                                // made that these Ids exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // One update per Id inside the transaction; an empty array leaves the
                            // count at 0.
                            foreach (string id in ids)
                            {
                                // Computed before the change so it reflects prior values.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Sums affected counts across all Ids.
                                returnValue += manager.SetProperty(id, parameters);
                                // Written through dbHelper, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every row succeeded.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes all business-side updates made in this call before logging
                            // and rethrowing.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置列值(对应ids的updateValues值)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids">Id 原键值数组，与updateValues匹配</param>
        /// <param name="updateField">待更新字段</param>
        /// <param name="updateValues">updateField字段对应更新的值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Timer start for pairing each Id with its own new value for a single column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line, so neither may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates per-row counts.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // An access record is written before any update, in addition to the per-row
                    // records below.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // The manager is created before the length check, though nothing is
                            // written until the check passes.
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The two arrays are paired by position, so their lengths must match;
                            // for example 2 Ids against 3 values throws here before any row is
                            // changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here, then again by the inner and outer
                                // catch blocks as the exception travels outward.
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            // Begun only after the length check, so every paired update below
                            // shares one transaction.
                            bdbHelper.BeginTransaction();
                            // Index into updateValues that advances in step with the Ids.
                            int i = 0;
                            // With ids {"a","b"} and updateValues {"x","y"}, row a gets x and row
                            // b gets y.
                            foreach (string id in ids)
                            {
                                // The change description is built for this Id's single pair before
                                // the row is updated.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Updates only updateField on this row and adds its count to the
                                // total.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One operation record per row, through dbHelper and outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Keeps the value index aligned with the Id being processed.
                                i++;
                            }
                            // Committed after every pair has been written.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes the paired updates made so far on the business connection.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置列值(对应codes的updateValues值)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes">编号 原键值数组，与updateValues匹配</param>
        /// <param name="updateField">待更新字段</param>
        /// <param name="updateValues">updateField字段对应更新的值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Timer start for pairing codes with new values, updating rows by code instead of Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line, so neither may be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Accumulates counts from each code's update.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; records are written per code.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Every per-code update below shares this transaction.
                            bdbHelper.BeginTransaction();
                            // Index into updateValues kept in step with the codes.
                            int i = 0;
                            // There is no length check here: updateValues must have at least as
                            // many entries as codes, otherwise updateValues[i] throws once i
                            // reaches its length and the whole batch is rolled back; extra values
                            // are ignored.
                            foreach (string code in codes)
                            {
                                // Updates by a Code = code condition directly through the manager,
                                // without first resolving an Id or building an update log.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(tShopCountRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The record holds the code, the field and the new value, not a
                                // before/after description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advances the value index for the next code.
                                i++;
                            }
                            // Committed after every code has been processed.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes all per-code updates made so far on the business connection.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取列值数组(按条件查，返回对应列值)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <param name="targetField">要取的列</param>
        /// <returns>列值 string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timer start for reading one column from every row whose fieldName column matches any
            // of the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Assigned only when the manager call returns.
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The manager returns the targetField values of all matching rows as a
                            // string array.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取列值数组(按条件查，返回对应列值)
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">要取的列</param>
        /// <returns>列值 string[]</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Timer start for reading one column from every row that satisfies a list of
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Conditions are rendered as text for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned only on the normal path.
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Access record written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // All conditions go to the manager together.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键Id</returns>
        public String Add(BaseUserInfo userInfo, tShopCountRecordEntity entity, out String statusCode, out String statusMessage)
        {
            // Timer start for inserting one entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Replaced by the Id the manager returns for the new row.
            String returnValue = String.Empty;
            // Set before any work so the out parameter has a value; statusMessage, by contrast, is
            // assigned only after a successful insert, which the compiler accepts because every
            // failing path throws.
            statusCode = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; the only operation record is written after the
                    // insert.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Inserts the entity into the business table and returns its key.
                            returnValue = manager.AddEntity(entity);
                            // The success status is chosen only after AddEntity returned without
                            // throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up from the status code by the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the insert and carrying the new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tShopCountRecordEntity entity, out String statusCode, out String statusMessage)
        {
            // Timer start for updating one whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Stays 0 unless UpdateEntity returns a count.
            int returnValue = 0;
            // Set up front so the out parameter always has a value; statusMessage is assigned only
            // on success.
            statusCode = String.Empty;
            // Filled from the entity before the update runs.
            String updateLog = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; logging happens after the update.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Built from the entity before UpdateEntity, so any stored values it
                            // reads are the ones before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            // Writes the entity's values to the business table and returns the
                            // affected count.
                            returnValue = manager.UpdateEntity(entity);
                            // Success status set only after the update returned normally.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text derived from the status code by the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity and entity.Id must be non-null here because Id.ToString is
                            // called to build the record text.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除标志（按ID）
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="id">ID</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Timer start for marking one row deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The Id is logged before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Stays 0 unless the manager returns a count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation record, including the Id, is written before the deletion flag
                    // is set, so it exists even if the flagging then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The manager flags the Id's row; the count it returns becomes the
                            // result.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="parameter">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Timer start for marking rows deleted by a single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null since ToString is called on it here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Stays 0 unless the manager returns a count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is written to the operation log before the deletion is
                    // attempted; Value must again be non-null.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // The manager applies the deletion flag to whatever rows match the
                            // condition.
                            returnValue = manager.SetDeleted(parameter);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除标志
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="parameters">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Timer start for marking rows deleted under several conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered as text for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager returns a count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Operation record with the conditions is written before the deletion runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // All conditions are passed to the manager in one call; no transaction
                            // is begun here.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            // Recorded through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置删除标志（按编号）
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="code">tShopCountRecord标志</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, String code)
        {
            // Timer start for marking rows deleted by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Stays 0 unless the manager returns a count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; the operation record follows the deletion.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Builds a Code = code condition and flags every matching row through
                            // the manager.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(tShopCountRecordEntity.FieldCode, code));
                            // Written only after the flagging succeeded.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>主键Id</returns>
        public String BatchAdd(BaseUserInfo userInfo, tShopCountRecordEntity[] entities, out String statusCode, out String statusMessage)
        {
            // Timer start for inserting several entities in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Overwritten on each insert, so after the loop it holds only the last new Id; with an
            // empty array it stays String.Empty.
            String returnValue = String.Empty;
            // Set before any work; statusMessage is assigned only on success.
            statusCode = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; one record is written per inserted entity.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // All inserts below share one transaction, so either all of them
                            // commit or a failure rolls back the whole batch.
                            bdbHelper.BeginTransaction();
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Inserts in array order; an empty array skips the loop and still
                            // reports the add-success status.
                            foreach (tShopCountRecordEntity entity in entities)
                            {
                                // Each call inserts one entity and replaces the returned Id with
                                // this row's key.
                                returnValue = manager.AddEntity(entity);
                                // One record per insert carrying that row's Id, written through
                                // dbHelper outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Set after every insert completed and before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text derived from the status code by the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed only after the whole loop and status lookup succeeded.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every insert made in this call on the business connection.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tShopCountRecordEntity[] entities, out String statusCode, out String statusMessage)
        {
            // Timer start for updating several entities in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sums the affected counts across all entities.
            int returnValue = 0;
            // Set before any work; statusMessage is assigned only on success.
            statusCode = String.Empty;
            // Reused for each entity's change description inside the loop.
            String updateLog = String.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; one record is written per updated entity.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            // All updates below share one transaction on the business connection.
                            bdbHelper.BeginTransaction();
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Updates in array order; an empty array returns 0 and still reports
                            // the update-success status.
                            foreach (tShopCountRecordEntity entity in entities)
                            {
                                // Built before this entity's update so it reflects stored values
                                // prior to the change.
                                updateLog = manager.GetUpdateLog(entity);
                                // Counts add up, so two entities each affecting one row return 2.
                                returnValue += manager.UpdateEntity(entity);
                                // One record per entity naming its Id, written outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set after the loop finished without an exception.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text derived from the status code by the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed only after every entity was updated.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update made in this call on the business connection.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="ids">Id数组</param>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timer start for flagging several rows deleted by Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must be non-null because string.Join runs on it here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Stays 0 unless the manager returns a count.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The record listing every Id is written before the deletion, so it exists
                    // even when the batch is later rolled back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Begun after the manager is created and before the single deletion
                            // call.
                            bdbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call rather than row
                            // by row.
                            returnValue = manager.SetDeleted(ids, false);
                            // Committed once the manager call returned.
                            bdbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes the deletion flags on the business connection.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Skipped on failure.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除标志（按编码）
        /// </summary>
        /// <param name="userInfo">添加该参数的目的：方法可以被调用者进行自定义日志记录</param>
        /// <param name="codes">编码数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timer start for flagging rows deleted by their codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes must be non-null because string.Join runs on it here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Stays 0 unless the manager returns a count.
            int returnValue = 0;
            // Filled by the code-to-Id lookup inside the business block.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access record on open; the record is written after the commit.
                    dbHelper.Open(UserCenterDbConnection);
                    // 以下是自己写的代码=================================================================
                    using (IDbHelper bdbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bdbHelper.Open(BusinessDbConnection);
                            tShopCountRecordManager manager = new tShopCountRecordManager(bdbHelper, userInfo);
                            // Resolves the codes to the Ids of matching rows before the
                            // transaction begins; the deletion then works on Ids, so the result
                            // reflects only rows whose code was found.
                            ids = manager.GetProperties(tShopCountRecordEntity.FieldCode, codes, tShopCountRecordEntity.FieldId);
                            // Begun after the lookup, so only the deletion itself is inside the
                            // transaction.
                            bdbHelper.BeginTransaction();
                            // All resolved Ids are flagged in one manager call.
                            returnValue = manager.SetDeleted(ids, false);
                            // Committed before the operation record is written.
                            bdbHelper.CommitTransaction();
                            // The record lists the resolved Ids, not the codes the caller passed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            // Undoes the deletion flags on the business connection.
                            bdbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            bdbHelper.Close();
                        }
                    }
                    // 以上是自己写的代码=================================================================
                }
                catch (Exception exception)
                {
                    // Final logging point.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                    {
                        dbHelper.Close();
                    }
            }
            // Only reached on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// A构造
        /// </summary>
        public tShopCountRecordService()
        { }
    }
}
