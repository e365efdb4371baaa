/*
 * Serves LockerUseMain records to remote callers as a WCF service: table queries, single-column
 * reads and writes, entity add and update, soft deletes, and batch forms of these. Its
 * ServiceBehavior sends exception details to clients inside faults. Each call opens two
 * connections: a user-center helper that receives only operation logs and exception logs, and a
 * business helper that a freshly built LockerUseMainManager, DbLogic or detail manager works on.
 * Every exception is rethrown after logging, so callers always see the failure. Multi-row writes
 * mostly run inside a transaction on the business connection alone. The VirtualAccount group saves
 * main, tequipdetail and LockerUseDetai records together and passes a new main record's key into
 * the others.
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
    /// LockerUseMain
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)] 
    public class LockerUseMainService : MarshalByRefObject, ILockerUseMainService, ILockerUseMainServiceAuto
    {
        /// <summary>
        /// Source label for every BaseLogManager.Instance.Add call and most LogUtil text lines in
        /// this class, so renaming it relabels every operation log entry the service writes.
        /// </summary>
        private string serviceName = "LockerUseMain";

        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo by field initializers when the
        /// instance is built. The user-center helper opened with this string is used in this class
        /// only for operation and exception logs, never for LockerUseMain data.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Each method opens a new business helper with this string and closes it before it
        /// returns, so no connection and no transaction carries over from one call to the next.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable  取得满足条件的列(内部:系统//完整//分页)

        /// <summary>
        /// 取得满足条件的列
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">满足条件列的值（多个值用","）</param>
        /// <returns>{DataTable}：存有满足条件的数据</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug uses at the end. Every catch below
            // rethrows, so EndDebug runs only when the method succeeds. string.Join on the log
            // line below throws ArgumentNullException when values is null, before any connection
            // opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            //
            DataTable dataTable = new DataTable(LockerUseMainEntity.TableName);
            // The user-center helper is the outer scope because both catch blocks log through it.
            // The nesting keeps it open until the business helper has been closed and disposed.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // Catches failures from opening the user-center connection or writing the
                // operation log, and also the exception rethrown by the inner catch.
                try
                {
                    // This connection must open before the operation log entry can be written
                    // below.
                    dbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is written before the query runs, so it is recorded
                    // even when the business query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // A second helper for the business database, whose type comes from
                    // BaseSystemInfo.BusinessDbType and may differ from the user-center type.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun, since this method only reads.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is built on the business helper, so every query it runs
                            // uses this connection and the current user.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The rows are always ordered by LockerUseMainEntity.FieldSortCode.
                            // This overload gives the caller no sort choice, and fieldName with
                            // the values array forms the whole condition.
                            dataTable = LockerUseMainManager.GetDataTable(fieldName, values, LockerUseMainEntity.FieldSortCode);
                            // The manager's table replaces the empty one created above, so its
                            // name is set again. A DataTable sent back through WCF needs a
                            // non-empty TableName before it can be serialized.
                            dataTable.TableName = LockerUseMainEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // The exception is logged through the user-center helper and rethrown.
                            // The outer catch then receives the same exception and logs it a
                            // second time before it reaches the caller.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            // Rethrowing skips the EndDebug call and the return, so callers never
                            // receive a partly filled table.
                            throw exception;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is
                            // released before the user-center one; the using block then disposes
                            // the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The log call needs the user-center connection to be open. When the exception
                    // came from Open itself, the outcome depends on LogException.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    // Passes the failure on to the service caller unchanged after it has been
                    // logged.
                    throw exception;
                }
                finally
                {
                    // Always closes the user-center connection last, after the inner block has
                    // finished.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return dataTable;
        }

        /// <summary>
        /// 取得满足条件的列
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">查询的列</param>
        /// <param name="whereSql">查询条件(为空则全查)</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // This overload takes SQL text rather than values: selectField and whereSql go to the
            // manager unchanged, and selectField null is passed as null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            //
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to FieldSortCode, so the manager always gets an
                // order. For example, sort "" becomes FieldSortCode, while a caller's "Id DESC" is
                // kept as given.
                sort = LockerUseMainEntity.FieldSortCode;
            }
            //
            DataTable dataTable = new DataTable(LockerUseMainEntity.TableName);
            // Same two-connection pattern as the values overload: user-center for logs, business
            // for data.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection opens first because the operation log below needs
                    // it.
                    dbHelper.Open(UserCenterDbConnection);
                    // The entry is written before the query, so calls whose whereSql fails are
                    // still recorded.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction, because the call only reads.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Here the manager's argument order is select list, condition text,
                            // sort, which differs from the parameter order of this public method.
                            dataTable = LockerUseMainManager.GetDataTable(selectField, whereSql, sort);
                            // Set again because the manager's table replaces the named one created
                            // before the using blocks.
                            dataTable.TableName = LockerUseMainEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged here and logged again by the outer catch, which receives the
                            // rethrown exception.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed in finally, so a failed query still releases the business
                            // connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also handles an Open failure on the user-center connection, which happens
                    // before any business work.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the inner block, so the exception log written there still has
                    // an open connection.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return dataTable;
        }

        /// <summary>
        /// 取得满足条件的列
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">查询的列</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // The condition is a list of column/value pairs rather than SQL text.
            // ConvertUtil.ParametersToString renders it for the text log only.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            //
            if (string.IsNullOrEmpty(sort))
            {
                // The same default as the whereSql overload: an empty sort becomes FieldSortCode
                // before the query is built.
                sort = LockerUseMainEntity.FieldSortCode;
            }
            //
            DataTable dataTable = new DataTable(LockerUseMainEntity.TableName);
            // The user-center helper carries only the operation log and any exception log for this
            // read.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, so the operation log entry below can be written.
                    dbHelper.Open(UserCenterDbConnection);
                    // The entry is written before the query runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Read only, so no transaction is begun on the business connection.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The manager takes selectField first, then the parameter list, then
                            // sort. This differs from the public parameter order, where the list
                            // comes first, so a maintainer reordering arguments must keep the two
                            // apart.
                            dataTable = LockerUseMainManager.GetDataTable(selectField, parameters, sort);
                            // The name must be non-empty for the table to serialize back to the
                            // caller.
                            dataTable.TableName = LockerUseMainEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // The exception is logged once here and once more in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center Open or log failures as well as the rethrown business
                    // exception.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Always runs, even after a rethrow.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return dataTable;
        }

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="pageIndex">第几页（1第一页）</param>
        /// <param name="pageSize">每页几条记录</param>
        /// <param name="selectField">取出的字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="group">分组</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // No default is put in for sort here, unlike the non-paged readers, so the value given
            // is forwarded unchanged. The call goes to DbLogic directly rather than through
            // LockerUseMainManager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            //
            DataTable dataTable = new DataTable(LockerUseMainEntity.TableName);
            // The user-center helper logs this page request; the page itself comes from the
            // business helper.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the operation log entry can be written.
                    dbHelper.Open(UserCenterDbConnection);
                    // The page request is recorded before any rows are read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction: paging only reads.
                            businessDbHelper.Open(BusinessDbConnection);
                            // DbLogic receives the table name, FieldId as the key column, sort,
                            // pageIndex, pageSize, the select list, the condition text and the
                            // grouping. It also assigns recordCount, so the out value reaches the
                            // caller only when the method returns normally. Under the documented
                            // convention that page 1 is the first page, pageIndex 3 with pageSize
                            // 20 asks for rows 41 to 60 of the ordered result.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, LockerUseMainEntity.TableName, LockerUseMainEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, @group);
                            // The table comes from DbLogic rather than the manager, so the name is
                            // set here before it is serialized.
                            dataTable.TableName = LockerUseMainEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged here, then logged again by the outer catch after the rethrow.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // The business connection is released even when paging fails.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Handles failures of the user-center Open and log calls too.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last, after the business connection.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return dataTable;
        }
        #endregion

        #region GetEntity...  取得实体LockerUseMainEntity(根据ID/编号/指定列多属性)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">实体Id</param>
        /// <returns>LockerUseMainEntity</returns>
        public LockerUseMainEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one whole entity by its primary key. The local starts as null and is replaced
            // only by what the manager returns, so no null check is made before returning.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            //
             LockerUseMainEntity LockerUseMainEntity = null;
            // The user-center helper serves only the log entry and any exception log.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the log entry below.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is recorded before the lookup, so lookups of ids that fail are
                    // logged too.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction for a single read.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The id string goes to the manager unchanged; any conversion to the
                            // key's type happens there.
                            LockerUseMainEntity = LockerUseMainManager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Releases the business connection whether or not the lookup worked.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also receives the exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the business connection in every outcome.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return LockerUseMainEntity;
        }

        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">实体Code</param>
        /// <returns>LockerUseMainEntity</returns>
        public LockerUseMainEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Like GetEntity, but the row is chosen by its Code column instead of the primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            //
             LockerUseMainEntity LockerUseMainEntity = null;
            // Two connections again: user-center for logs, business for the lookup.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the log entry that needs it.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is recorded before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is used for this read.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The code goes to the manager's code lookup; what comes back is
                            // returned unchanged.
                            LockerUseMainEntity = LockerUseMainManager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then logged again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures and the rethrown inner exception.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close, after the inner scope has ended.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return LockerUseMainEntity;
        }

        /// <summary>
        /// 按照编号取到ID
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>System.String.</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Looks up the Id for a code. The result starts as an empty string and is replaced by
            // the manager's answer.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            //
            string id = string.Empty;
            // The user-center helper is used only for logging here.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the entry below can be written.
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Read only, no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // One condition, one returned column: FieldCode = code picks the row
                            // and FieldId is read from it. For example, code "A01" gives back that
                            // row's Id as text.
                            id = LockerUseMainManager.GetProperty(new KeyValuePair<string, object>(LockerUseMainEntity.FieldCode, code), LockerUseMainEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released in every outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also handles Open and log failures on the user-center side.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the business helper.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return id;
        }

        /// <summary>
        /// 按照编号取到Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup shape as GetIdByCode, but returns the Name column for the row whose Code
            // matches.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            //
            string name = string.Empty;
            // The user-center helper carries only the log entry and exception logs.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before logging.
                    dbHelper.Open(UserCenterDbConnection);
                    // Recorded before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction, because this only reads.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // FieldCode = code selects the row and FieldName is the column
                            // returned, as a string.
                            name = LockerUseMainManager.GetProperty(new KeyValuePair<string, object>(LockerUseMainEntity.FieldCode, code), LockerUseMainEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // The exception is logged at both nesting levels before the caller
                            // sees it.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers failures from either level.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close of the user-center connection.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return name;
        }

        /// <summary>
        /// 按照Id取到Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">Id</param>
        /// <returns>name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Returns the Name column for a given primary key. The parameter is named Id with a
            // capital I, unlike the lower-case id used elsewhere in this class.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            //
            string name = string.Empty;
            // Logging connection for this read.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the entry below.
                    dbHelper.Open(UserCenterDbConnection);
                    // Recorded before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Read only, so no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The condition is on FieldId rather than FieldCode; the value read is
                            // FieldName.
                            name = LockerUseMainManager.GetProperty(new KeyValuePair<string, object>(LockerUseMainEntity.FieldId, Id), LockerUseMainEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Handles user-center failures as well.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the business helper.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return name;
        }

        /// <summary>
        /// 根据id取指定列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录ID</param>
        /// <param name="targetField">要取出的列</param>
        /// <returns>string</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column by primary key. targetField is passed on unchanged, with no
            // check against the entity's field constants.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            //
            string rev = string.Empty;
            // User-center helper used for the log entry only.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the entry below.
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction for a single read.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Builds the condition FieldId = id and asks for targetField. For
                            // example, id "7" with targetField FieldName returns the name of row 7
                            // as text.
                            rev = LockerUseMainManager.GetProperty(new KeyValuePair<string, object>(LockerUseMainEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged here, and the outer catch logs it again.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always runs.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center and rethrown failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return rev;
        }

        /// <summary>
        /// 根据条件取指定列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">要取出的列</param>
        /// <returns>string.</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // The log line below calls parameter.Value.ToString(), so a null Value throws
            // NullReferenceException before any connection opens. The list overload avoids this by
            // rendering through ConvertUtil.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            //
            string rev = string.Empty;
            // Logging connection only.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before logging.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is recorded before it runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The caller's pair is passed through unchanged as the condition, so
                            // the column in parameter.Key is used as given.
                            rev = LockerUseMainManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged at this level and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on all paths.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also handles failures from opening the user-center connection.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return rev;
        }

        /// <summary>
        /// 根据条件取指定列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">要取出的列</param>
        /// <returns>string.</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Accepts several column/value pairs as the condition and returns one column value as
            // a string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            //
            string rev = string.Empty;
            // Logging connection only.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before logging.
                    dbHelper.Open(UserCenterDbConnection);
                    // Recorded before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Read only, no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The whole list is handed to the manager. How the pairs are combined
                            // is decided there.
                            rev = LockerUseMainManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged twice in total: here and in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always releases the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return rev;
        }

        /// <summary>
        /// 根据 id 更新多个列的值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="id">Id。</param>
        /// <param name="parameters">列键值对。</param>
        /// <returns>影响行数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Unlike the readers, this method writes its operation log after the change, so the
            // entry carries a description of what was updated. A failed update leaves no operation
            // entry, only the exception log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            //
            int result = 0;
            // The user-center helper will receive the change description once the update is done.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before any business work so that exceptions can be logged.
                    dbHelper.Open(UserCenterDbConnection);
                    // The business helper that performs the update.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun, because one id is updated in a single
                            // manager call.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper, so the update runs on this connection.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Taken before SetProperty runs, so whatever it reads about the row
                            // comes before this update.
                            var updateLog = LockerUseMainManager.GetUpdateLog(id, parameters);
                            // Stores the count the manager reports for this update.
                            result = LockerUseMainManager.SetProperty(id, parameters);
                            // Written only after the update returns, with the id and the update
                            // description.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Releases the business connection whether or not the update
                            // succeeded.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also handles user-center Open failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed after the business helper.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 根据 whereParameter 更新多个列的值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="whereParameter">更新条件。</param>
        /// <param name="parameters">列键值对。</param>
        /// <returns>影响行数。</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates by a condition, but the condition is first resolved to a single Id through
            // GetProperty. Only that one row is updated, however many rows match the condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            //
            int result = 0;
            // Logging connection for the change entry.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so failures can be logged.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the lookup and the update.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction wraps the lookup and the update.
                            businessDbHelper.Open(BusinessDbConnection);
                            // One manager instance serves both the Id lookup and the write.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Reads FieldId for the condition. For example, Code = "A01" resolves
                            // to that row's Id string, and the update below targets that Id.
                            var whereId = LockerUseMainManager.GetProperty(whereParameter, LockerUseMainEntity.FieldId);
                            // Built before the write, as in SetProperty01.
                            var updateLog = LockerUseMainManager.GetUpdateLog(whereId, parameters);
                            // Updates by the resolved Id, not by the original condition.
                            result = LockerUseMainManager.SetProperty(whereId, parameters);
                            // The entry records the resolved Id rather than the caller's
                            // condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + whereId + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then logged again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers the user-center side too.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 根据 whereParameters 更新多个列的值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="whereParameters">更新条件。</param>
        /// <param name="parameters">列键值对。</param>
        /// <returns>影响行数。</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches the condition list, one Id at a time, and sums the
            // counts the manager reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            //
            int result = 0;
            // Logging connection for one entry per updated Id.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work so that exceptions can be logged.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for lookup and updates.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun here, unlike the name/values overloads
                            // below.
                            businessDbHelper.Open(BusinessDbConnection);
                            // One manager is used for the lookup and every update.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Collects the FieldId of every matching row. With no match the array
                            // is empty, the loop does nothing, and the method returns 0.
                            var whereIds = LockerUseMainManager.GetProperties(whereParameters, LockerUseMainEntity.FieldId);
                            // Each Id gets its own update and its own log entry.
                            foreach (var whereId in whereIds)
                            {
                                // Taken for this Id before its update.
                                var updateLog = LockerUseMainManager.GetUpdateLog(whereId, parameters);
                                // Counts add up. For example, three matching Ids that each update
                                // one row return 3.
                                result += LockerUseMainManager.SetProperty(whereId, parameters);
                                // Written after each Id's update, so the entries appear in the
                                // same order as the updates.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + whereId + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Handles user-center failures as well.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 根据 whereParameter 更新多个列的值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="name">列名。</param>
        /// <param name="values">拥有的列值。</param>
        /// <param name="parameter">更新条件。</param>
        /// <returns>影响行数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Selects rows where column name has any of values, then applies one column/value pair
            // to each, inside one business transaction. string.Join on the log line throws when
            // values is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            //
            int result = 0;
            // Logging connection for the per-Id entries.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper that will hold the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The connection must be open before the transaction can begin.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction is begun on the business connection only. The per-Id
                            // log entries go through dbHelper, which has no transaction here, so
                            // the rollback below does not remove them.
                            businessDbHelper.BeginTransaction();
                            // Built after BeginTransaction, on the same helper, so its updates run
                            // inside the transaction.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Maps the column and its allowed values to matching Ids. For example,
                            // name Code with values {"A1","A2"} gives the Ids of those two rows,
                            // if they exist.
                            var whereIds = LockerUseMainManager.GetProperties(name, values, LockerUseMainEntity.FieldId);
                            // Each Id is updated separately inside the same transaction.
                            foreach (var whereId in whereIds)
                            {
                                // Uses the single-pair overload, so the description covers just
                                // the one column being set.
                                var updateLog = LockerUseMainManager.GetUpdateLog(whereId, parameter);
                                // Counts are summed across Ids.
                                result += LockerUseMainManager.SetProperty(whereId, parameter);
                                // Written per Id, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + whereId + ")：" + updateLog);
                            }
                            // Commits only after every Id has been updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update made in this call when any step throws.
                            businessDbHelper.RollbackTransaction();
                            // Logged here, then logged again in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also handles user-center Open failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 根据 whereParameter 更新多个列的值。
        /// </summary>
        /// <param name="userInfo">用户信息。</param>
        /// <param name="name">列名。</param>
        /// <param name="values">拥有的列值。</param>
        /// <param name="parameters">更新条件。</param>
        /// <returns>影响行数。</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but applies a list of column/value pairs to each selected row.
            // When name is the key column, values are used as Ids directly and no lookup is done.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            //
            int result = 0;
            // Logging connection for the per-Id entries.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper holding the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Must be open before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Covers every update below. The log entries go through dbHelper and
                            // are not part of it.
                            businessDbHelper.BeginTransaction();
                            // Built on the transactional helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            string[] whereIds;
                            // ToLower makes the check case-insensitive: "Id", "ID" and "id" all
                            // skip the lookup, while "Code" goes through GetProperties to find the
                            // matching Ids.
                            if (name.ToLower() != "id")
                                whereIds = LockerUseMainManager.GetProperties(name, values, LockerUseMainEntity.FieldId);
                            else
                                whereIds = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // One update and one log entry per Id.
                            foreach (var whereId in whereIds)
                            {
                                // Built for this Id before it is written.
                                var updateLog = LockerUseMainManager.GetUpdateLog(whereId, parameters);
                                // The summed count is returned to the caller.
                                result += LockerUseMainManager.SetProperty(whereId, parameters);
                                // Logged after each Id's update.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + whereId + ")：" + updateLog);
                            }
                            // Commits only after all Ids are done.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes all updates from this call.
                            businessDbHelper.RollbackTransaction();
                            // Logged, then logged again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">对应的ID编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>0,失败;/0,成功.</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids[i] with updateValues[i] and sets updateField on each row to its own value,
            // inside one business transaction. The result is the sum of the counts the manager
            // reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            //
            int result = 0;
            // Logging connection: one start entry, then one entry per id.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the start entry.
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the length check, so a rejected call still leaves a start
                    // entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    // Business helper; the transaction starts only after validation.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is built.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built before the check, on the helper that will run the updates.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Requires equal lengths. For example, ids {"1","2"} with updateValues
                            // {"a"} is rejected before any write.
                            if (!(ids.Length == updateValues.Length))
                            {
                                // The message says the source key array and the update value array
                                // differ in count.
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here, then thrown into the catch below, which logs it
                                // again.
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            // Begins only after validation has passed.
                            businessDbHelper.BeginTransaction();
                            // Index into updateValues that moves forward in step with the foreach
                            // over ids.
                            int i = 0;
                            foreach (var id in ids)
                            {
                                // Built for this id and its matching value before the write.
                                var updateLog = LockerUseMainManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // For example, ids {"1","2"} and values {"a","b"} set row 1 to "a"
                                // and row 2 to "b".
                                result += LockerUseMainManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Written per id through dbHelper, outside the transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Keeps updateValues[i] matched to the current id.
                                i++;
                            }
                            // Commits only after every pair has been written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every pair written in this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">对应的ID编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>0,失败;/0,成功.</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Updates rows chosen by code, pairing codes[i] with updateValues[i] in one
            // transaction. Values are not checked here: a shorter updateValues throws
            // IndexOutOfRangeException at updateValues[i], which rolls back, and extra values are
            // ignored. string.Join throws earlier if either array is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            //
            int result = 0;
            // Logging connection for the per-code entries.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is built.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the helper that will hold the transaction.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Begins before the loop, so every code's update is part of it.
                            businessDbHelper.BeginTransaction();
                            // Index moving in step with the foreach over codes.
                            int i = 0;
                            foreach (var code in codes)
                            {
                                // Updates by condition FieldCode = code, with no Id lookup and no
                                // update description. For example, codes {"A1","B2"} with values
                                // {"x","y"} set A1 to "x" and B2 to "y".
                                result += LockerUseMainManager.SetProperty(new KeyValuePair<string, object>(LockerUseMainEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The entry records the raw code, field and value, not a
                                // description of the change.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps updateValues[i] matched to the current code.
                                i++;
                            }
                            // Commits after all codes are done.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every code's update in this call.
                            businessDbHelper.RollbackTransaction();
                            // Logged here and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Handles user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 取得多属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">属性列的名称</param>
        /// <param name="values">对应属性列的值</param>
        /// <param name="targetField">欲取得的列</param>
        /// <returns>返回指定列的指定多个属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of every row whose fieldName has one of values.
            // string.Join throws when values is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            //
            string[] rev;
            // Logging connection only.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before logging.
                    dbHelper.Open(UserCenterDbConnection);
                    // Recorded before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Read only, no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // rev is assigned only here. Every failure path rethrows, so rev
                            // always has a value when the method returns.
                            rev = LockerUseMainManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged at this level and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return rev;
        }

        /// <summary>
        /// 取得多属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">属性列的名称</param>
        /// <param name="targetField">欲取得的列</param>
        /// <returns>返回列的属性</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Like the previous overload, but the rows are chosen by a list of column/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            //
            string[] rev;
            // Logging connection only.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before logging.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is recorded first.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction for this read.
                            businessDbHelper.Open(BusinessDbConnection);
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The pair list goes to the manager unchanged.
                            rev = LockerUseMainManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged twice in total: here and in the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers failures on the user-center side.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return rev;

        }
        #endregion

        #region AddLockerUseMain 新增实体LockerUseMainEntity
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">新增实体</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">返回系统响应信息</param>
        /// <returns>新增表的Id值</returns>
        public string Add(BaseUserInfo userInfo, LockerUseMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Adds one entity and returns the Id string produced by the manager. statusCode and
            // statusMessage report success. A failure surfaces as an exception, not as a status
            // code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            //
            string result = string.Empty;
            // statusMessage is assigned only inside the inner try. Every exception is rethrown, so
            // both out values are set whenever the method returns.
            statusCode = string.Empty;
            // Logging connection; the entry is written after the insert.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the insert.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A single insert, so no transaction is begun.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The returned Id is also used in the log entry below.
                            result = LockerUseMainManager.AddEntity(entity);
                            // Status code OKAdd in text form; the message for it is looked up
                            // next.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message comes from the manager for the code just set.
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                            // Written only after a successful insert and includes the new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            // Logged, then logged again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection whatever the outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center Open failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }
        #endregion

        #region UpdateLockerUseMain 更新实体LockerUseMainEntity
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">更新实体</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">返回系统响应信息</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, LockerUseMainEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the count the manager reports. The change description
            // is logged with the entity's Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            //
            int result = 0;
            // Reset so the out values have a defined start. Both are set before a normal return.
            statusCode = string.Empty;
            // Declared outside the using blocks. It is filled before the update and read only by
            // the log entry.
            var updateLog = string.Empty;
            // Logging connection for the change entry.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the update.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A single update, so no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Taken before UpdateEntity, so whatever it reads precedes this
                            // update.
                            updateLog = LockerUseMainManager.GetUpdateLog(entity);
                            // Stores the count reported for this update.
                            result = LockerUseMainManager.UpdateEntity(entity);
                            // Status code OKUpdate in text form.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                            // Logged only after a successful update, with the entity Id and the
                            // description.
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
                            // Always closes the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Handles user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }
        #endregion

        #region SetDeleted/BachSetDelete  置删除状态(根据ID/..../批量)
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">表ID</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row as deleted by primary key through the manager's SetDeleted and returns
            // its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            //
            int result = 0;
            // Logging connection; the entry here is written before the change.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first.
                    dbHelper.Open(UserCenterDbConnection);
                    // Recorded before the business connection opens, so attempts that fail are
                    // logged too.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A single call, so no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Delegates the status change for one id.
                            result = LockerUseMainManager.SetDeleted(id);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always runs.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks as deleted the rows that match a single column/value pair. Value.ToString() on
            // the log line throws when Value is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            //
            int result = 0;
            // Logging connection for the up-front entry.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before logging.
                    dbHelper.Open(UserCenterDbConnection);
                    // Recorded with the condition before the change runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A single call, so no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The pair is wrapped in a one-element array so it fits the manager's
                            // condition-list form.
                            result = LockerUseMainManager.SetDeleted(new[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            // Logged twice in total.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Releases the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks as deleted the rows that match a list of column/value pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            //
            int result = 0;
            // Logging connection.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the entry below.
                    dbHelper.Open(UserCenterDbConnection);
                    // Written before the change, with the rendered conditions.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A single call, so no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The list goes to the manager unchanged.
                            result = LockerUseMainManager.SetDeleted(parameters);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Always runs.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks as deleted the rows whose Code equals code. Unlike the other SetDeleted
            // overloads, the log entry is written after the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            //
            int result = 0;
            // Logging connection.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the change.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A single call, so no transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built on the business helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Builds the condition FieldCode = code as a one-element array for the
                            // manager.
                            result = LockerUseMainManager.SetDeleted(new[] { new KeyValuePair<string, object>(LockerUseMainEntity.FieldCode, code) });
                            // Written only when the change succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then logged again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Releases the business connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }
        #endregion

        #region  Add/Update/BactUpdate  批量更新
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">批量新增实体集</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">返回系统响应信息</param>
        /// <returns>新增表的Id值</returns>
        public string BatchAdd(BaseUserInfo userInfo, LockerUseMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Adds each entity inside one business transaction. It returns only the Id of the last
            // entity added: three entities give back the third one's Id. An empty array returns an
            // empty string and still reports OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            //
            string result = string.Empty;
            // statusMessage is set only in the try, which every failure leaves by rethrowing.
            statusCode = string.Empty;
            // Logging connection for one entry per added entity.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper that holds the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share this transaction. The log entries go through
                            // dbHelper and stay even after a rollback.
                            businessDbHelper.BeginTransaction();
                            // Built after BeginTransaction on the same helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Entities are added in array order.
                            foreach (var entity in entities)
                            {
                                // Overwritten on every pass, so earlier Ids are not returned.
                                result = LockerUseMainManager.AddEntity(entity);
                                // Each new Id is logged as soon as it exists.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set before commit. A failed commit throws, and the caller never sees
                            // this status.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                            // Commits only after every entity was added.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every insert from this call.
                            businessDbHelper.RollbackTransaction();
                            // Logged here and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;

        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">批量更新实体集</param>
        /// <param name="statusCode">操作码</param>
        /// <param name="statusMessage">返回系统响应信息</param>
        /// <returns>Int32.</returns>
        public int BatchUpdate(BaseUserInfo userInfo, LockerUseMainEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one business transaction and returns the sum of the
            // counts. An empty array returns 0 and still reports OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            //
            int result = 0;
            // statusMessage is assigned only on the success path.
            statusCode = string.Empty;
            // Logging connection for one entry per entity.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper that holds the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Covers every update in the loop. The log entries are outside it.
                            businessDbHelper.BeginTransaction();
                            // Built on the transactional helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Processed in array order.
                            foreach (var entity in entities)
                            {
                                // Taken for this entity before it is written.
                                var updateLog = LockerUseMainManager.GetUpdateLog(entity);
                                // For example, two entities that each update one row return 2.
                                result += LockerUseMainManager.UpdateEntity(entity);
                                // Logged per entity with its Id and description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set before commit, so a failed commit throws instead of returning
                            // this status.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                            // Commits only after every entity has been updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes all updates from this call.
                            businessDbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }
        #endregion

        #region BachSetDelete  置删除状态(批量)
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">Ids编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks every listed id as deleted in one manager call, wrapped in a transaction.
            // string.Join throws when ids is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            //
            int result = 0;
            // Logging connection; one entry is written up front.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the entry.
                    dbHelper.Open(UserCenterDbConnection);
                    // All ids are recorded before the change, so attempts that fail are logged
                    // too.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager and the transaction.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Built before BeginTransaction on the same helper.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Wraps the single SetDeleted call.
                            businessDbHelper.BeginTransaction();
                            // The whole id array goes to the manager at once.
                            result = LockerUseMainManager.SetDeleted(ids);
                            // Commits after the manager returns.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes the change if the manager or the commit throws.
                            businessDbHelper.RollbackTransaction();
                            // Logged here and again outside.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Final close.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the codes to Ids, then marks those Ids as deleted in a transaction. The log
            // entry lists the resolved Ids rather than the codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            //
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            //
            int result = 0;
            // Declared before the using blocks. It is assigned from the lookup.
            string[] ids = null;
            // Logging connection for the closing entry.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before business work.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the lookup and the change.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the manager is built.
                            businessDbHelper.Open(BusinessDbConnection);
                            // One manager serves the lookup and the change.
                            LockerUseMainManager LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is outside the
                            // transaction. For example, codes {"A1","B2"} give the Ids of rows
                            // with those codes.
                            ids = LockerUseMainManager.GetProperties(LockerUseMainEntity.FieldCode, codes, LockerUseMainEntity.FieldId);
                            // Starts after the lookup and covers only the change.
                            businessDbHelper.BeginTransaction();
                            // Marks the resolved Ids in a single call.
                            result = LockerUseMainManager.SetDeleted(ids);
                            // Commits before the log entry is written.
                            businessDbHelper.CommitTransaction();
                            // Written only after a successful commit, listing the Ids that were
                            // changed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            // Undoes the change if anything from the lookup onward throws.
                            businessDbHelper.RollbackTransaction();
                            // Logged here and again by the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures.
                    BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last.
                    dbHelper.Close();
                }
            }
            //
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            //
            return result;
        }
        #endregion

        #region VirtualAccount

        /// <summary>
        /// Saves a LockerUseMain record and a tequipdetail record in one business transaction. It
        /// updates the main record when its Id has text, otherwise adds it and stores the new key
        /// in tequipdetailEntity.RentPlanID. This group writes no debug timing, text log, operation
        /// log or exception log; a failure is only rolled back and rethrown.
        /// </summary>
        public string Add(BaseUserInfo userInfo, LockerUseMainEntity LockerUseMainEntity, tequipdetailEntity tequipdetailEntity, out string statusCode, out string statusMessage)
        {
            // No step assigns this. The outcome is reported through statusCode and statusMessage,
            // and failures come back as exceptions.
            string result = string.Empty;

            // Reset. Both out values are set before the method returns normally.
            statusCode = string.Empty;
            // The outer helper is opened and closed around the business work.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the whole transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The main record and tequipdetail writes commit or roll back
                            // together.
                            businessDbHelper.BeginTransaction();

                            // Built after BeginTransaction on the same helper.
                            var LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The choice depends only on whether the Id's text form is empty. Any
                            // Id whose text is non-empty, including "0", goes to Update, and no
                            // RentPlanID is set in that case.
                            if (!string.IsNullOrEmpty(LockerUseMainEntity.Id.ToString())) LockerUseMainManager.Update(LockerUseMainEntity);
                            else
                            {
                                // The new record's key comes back as a string.
                                var applyCode = LockerUseMainManager.Add(LockerUseMainEntity);
                                // Converted with ConvertUtil.ToInt32 and stored on the
                                // tequipdetail record, which links it to the main record saved
                                // just above.
                                tequipdetailEntity.RentPlanID = DotNet.Utilities.ConvertUtil.ToInt32(applyCode);
                            }

                            // Built on the same business helper, so its write joins the
                            // transaction.
                            var tequipdetailManager = new tequipdetailManager(businessDbHelper, userInfo);
                            // tequipdetail is always updated, never added, in both branches.
                            tequipdetailManager.Update(tequipdetailEntity);
                            // Committed before the status is set. A failed commit throws, and no
                            // status is returned.
                            businessDbHelper.CommitTransaction();

                            // Reports OKAdd even when the main record was updated rather than
                            // added.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up for the code just set.
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception exception)
                        {
                            // Undoes both writes. Nothing is logged before the rethrow.
                            businessDbHelper.RollbackTransaction();
                            // Passes the failure up to the outer catch, which rethrows it again.
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }

                    // Returned from inside the outer try. The finally still closes the outer
                    // helper after the value is taken.
                    return result;
                }
                catch (Exception exception)
                {
                    // Rethrows with no logging.
                    throw exception;
                }
                finally
                {
                    // Always closes the outer helper.
                    dbHelper.Close();
                }
            }
        }

        /// <summary>
        /// Extends the previous overload with a LockerUseDetai record. The main record is saved
        /// first, its key goes into both the tequipdetail record and the detail's Code, then
        /// tequipdetail is updated and the detail is added or updated, all in one business
        /// transaction.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockerUseMainEntity LockerUseMainEntity, LockerUseDetaiEntity LockerUseDetaiEntity, out string statusCode, out string statusMessage)
        {
            // Not assigned below, so the caller receives an empty string. The status values carry
            // the outcome.
            string result = string.Empty;

            // Both out values are set before a normal return.
            statusCode = string.Empty;
            // The outer helper is opened and closed around the business work.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The main, tequipdetail and detail writes commit or roll back
                            // together.
                            businessDbHelper.BeginTransaction();
                            // Built on the transactional helper.
                            var LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // Requires a non-empty Id text and a non-zero Id. For example, Id 0
                            // takes the add branch, while Id 15 is updated.
                            if (!string.IsNullOrEmpty(LockerUseMainEntity.Id.ToString()) && LockerUseMainEntity.Id != 0)
                            {
                                LockerUseMainManager.Update(LockerUseMainEntity);
                                // Links the detail to the existing main record by writing the main
                                // Id into the detail's Code field.
                                LockerUseDetaiEntity.Code = LockerUseMainEntity.Id.ToString();
                            }
                            else
                            {
                                // The new main record's key comes back as a string.
                                var applyCode = LockerUseMainManager.Add(LockerUseMainEntity);
                                // The same key is converted to an integer for the tequipdetail
                                // record.
                                tequipdetailEntity.RentPlanID = DotNet.Utilities.ConvertUtil.ToInt32(applyCode);
                                // The detail's Code gets the key in the same string form returned
                                // by Add.
                                LockerUseDetaiEntity.Code = applyCode;
                            }

                            // Built on the same helper so its update joins the transaction.
                            var tequipdetailManager = new tequipdetailManager(businessDbHelper, userInfo);
                            // tequipdetail is always updated here, never added.
                            tequipdetailManager.Update(tequipdetailEntity);
                            // Built after Code has been set on the detail entity above.
                            var LockerUseDetaiManager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // The same test as the main record: a non-empty, non-zero Id means
                            // update. For example, Id 0 leads to Add.
                            if (!string.IsNullOrEmpty(LockerUseDetaiEntity.Id.ToString()) && LockerUseDetaiEntity.Id != 0)
                            {
                                // Updates the existing detail row, which now holds the linked
                                // Code.
                                LockerUseDetaiManager.Update(LockerUseDetaiEntity);
                            }
                            else
                            {
                                // Adds a new detail row carrying the linked Code.
                                LockerUseDetaiManager.Add(LockerUseDetaiEntity);
                            }
                            // Commits after all three writes.
                            businessDbHelper.CommitTransaction();

                            // Reports OKAdd whichever branches ran.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up for the code just set.
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception exception)
                        {
                            // Undoes every write from this call. Nothing is logged.
                            businessDbHelper.RollbackTransaction();
                            // Passes the failure up to the outer catch.
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }

                    // Returned from inside the outer try; the finally still runs afterwards.
                    return result;
                }
                catch (Exception exception)
                {
                    // Rethrows with no logging.
                    throw exception;
                }
                finally
                {
                    // Always closes the outer helper.
                    dbHelper.Close();
                }
            }
        }

        /// <summary>
        /// Updates the main, tequipdetail and detail records in that order inside one business
        /// transaction. Unlike the Add overloads, no record is added and no keys are linked, so
        /// each entity must already carry its own Id and links.
        /// </summary>
        public string Update(BaseUserInfo userInfo, tequipdetailEntity tequipdetailEntity, LockerUseMainEntity LockerUseMainEntity, LockerUseDetaiEntity LockerUseDetaiEntity, out string statusCode, out string statusMessage)
        {
            // Not assigned below. Success is reported through statusCode and statusMessage.
            string result = string.Empty;

            // Both out values are set before a normal return.
            statusCode = string.Empty;
            // The outer helper is opened and closed around the business work.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The three updates commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            // Built on the transactional helper.
                            var LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // The main record is updated first.
                            LockerUseMainManager.Update(LockerUseMainEntity);
                            // Built on the same helper, so the update joins the transaction.
                            var tequipdetailManager = new tequipdetailManager(businessDbHelper, userInfo);
                            // Second write: the tequipdetail record.
                            tequipdetailManager.Update(tequipdetailEntity);
                            // Built on the same helper for the last write.
                            var LockerUseDetaiManager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Third write: the detail record.
                            LockerUseDetaiManager.Update(LockerUseDetaiEntity);
                            // Commits after all three updates.
                            businessDbHelper.CommitTransaction();
                            // Reports OKUpdate only after a successful commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message is looked up for that code.
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception exception)
                        {
                            // Undoes all three updates.
                            businessDbHelper.RollbackTransaction();
                            // Passes the failure up to the outer catch.
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }

                    // Returned inside the outer try, and the finally closes the outer helper
                    // afterwards.
                    return result;
                }
                catch (Exception exception)
                {
                    // Rethrows with no logging.
                    throw exception;
                }
                finally
                {
                    // Always closes the outer helper.
                    dbHelper.Close();
                }
            }
        }



        /// <summary>
        /// List form of the three-entity update. It updates every main record, then every
        /// tequipdetail record, then every detail record, all in one business transaction. The
        /// lists are not paired by position, so they may differ in length. For example, two main,
        /// one tequipdetail and none for the detail make three updates.
        /// </summary>
        public string Update(BaseUserInfo userInfo, List<tequipdetailEntity> tequipdetailEntityLst, List<LockerUseMainEntity> LockerUseMainEntityLst, List<LockerUseDetaiEntity> LockerUseDetaiEntityLst, out string statusCode, out string statusMessage)
        {
            // Not assigned below; the outcome is reported through the status values.
            string result = string.Empty;

            // Both out values are set before a normal return.
            statusCode = string.Empty;
            // The outer helper is opened and closed around the business work.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // Business helper for the transaction.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened before the transaction begins.
                            businessDbHelper.Open(BusinessDbConnection);
                            // Every update in all three lists commits or rolls back together.
                            businessDbHelper.BeginTransaction();
                            // Built on the transactional helper.
                            var LockerUseMainManager = new LockerUseMainManager(businessDbHelper, userInfo);
                            // All main records are updated first, in list order.
                            foreach (var item in LockerUseMainEntityLst) LockerUseMainManager.Update(item);
                            // Built on the same helper so its writes join the transaction.
                            var tequipdetailManager = new tequipdetailManager(businessDbHelper, userInfo);
                            // Then every tequipdetail record, in list order.
                            foreach (var item in tequipdetailEntityLst) tequipdetailManager.Update(item);
                            // Built on the same helper for the last group.
                            var LockerUseDetaiManager = new LockerUseDetaiManager(businessDbHelper, userInfo);
                            // Finally every detail record. An empty list here simply adds no
                            // writes.
                            foreach (var item in LockerUseDetaiEntityLst) LockerUseDetaiManager.Update(item);
                            // Commits only after all three lists have been processed.
                            businessDbHelper.CommitTransaction();
                            // Reports OKUpdate only after a successful commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message is looked up for that code.
                            statusMessage = LockerUseMainManager.GetStateMessage(statusCode);
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update from all three lists.
                            businessDbHelper.RollbackTransaction();
                            // Passes the failure up to the outer catch.
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }

                    // Returned inside the outer try; the finally still runs afterwards.
                    return result;
                }
                catch (Exception exception)
                {
                    // Rethrows with no logging.
                    throw exception;
                }
                finally
                {
                    // Always closes the outer helper.
                    dbHelper.Close();
                }
            }
        }
        #endregion

    }
}
