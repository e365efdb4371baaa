/*
 * Serves ticket-sale-list records from a service class. Every public method except the empty
 * constructor has the same shape: start a debug timer, write a text log line, open a user-center
 * database helper, open a nested business database helper, then do the read or write. Apart from
 * the paging method, that work is handed to a per-call tbticketsaleListManager. The user-center
 * connection is used only for audit entries through BaseLogManager and exception records through
 * BaseExceptionManager, while all table data goes over the business connection. Connection strings
 * are captured once per instance into readonly fields, and each call opens and closes its own two
 * helpers, so calls share no other state. SetProperty04 and 05, both batch-property setters,
 * BatchAdd, BatchUpdate and both BatchSetDelete methods wrap their business work in one
 * transaction; SetProperty03 and the single-row methods run without one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using DotNet.Business;

namespace DotNet.Business.OneCard
{   
    /// <summary>
	/// tbticketsaleList
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tbticketsaleListService : MarshalByRefObject, ItbticketsaleListService, ItbticketsaleListServiceAuto
    {
        // 获取当前服务名字
        private string serviceName = "tbticketsaleList";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数 public tbticketsaleListService()
        /// <summary>
        /// The constructor does nothing. The two connection-string fields are filled by their
        /// initializers when the instance is created, so a later change to BaseSystemInfo does not
        /// reach an existing instance. Deriving from MarshalByRefObject lets .NET Remoting give
        /// callers a proxy to this object rather than a copy. The ServiceBehavior attribute makes
        /// WCF include exception details in faults sent to clients.
        /// </summary>
        public tbticketsaleListService()
        {
        }
        #endregion
        #region 获取数据表01 GetDataTable(BaseUserInfo userInfo, string fieldName, string [] values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">in（）条件列名</param>
        /// <param name="values">in（）条件值</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns every row whose fieldName column matches one of values, ordered by the
            // entity's sort-code column; unlike the other two GetDataTable overloads, the caller
            // cannot choose the order. The value from StartDebug is only handed to EndDebug at the
            // end, so EndDebug is skipped for this call if any step below throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null, and reading RealName
            // throws on a null userInfo. Both happen before any connection opens and outside the
            // try blocks, so neither failure reaches BaseExceptionManager. Example: fieldName
            // "Code" with values {"A1","B2"} logs Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table named after the entity. It is replaced by the manager's
            // table on success and is never returned on failure, because the exception propagates.
            var result = new DataTable(tbticketsaleListEntity.TableName);
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try guards the user-center helper. Its finally closes that connection
                // even when the inner block rethrows, and the surrounding using then disposes the
                // helper.
                try
                {
                    // The user-center connection must be open before BaseLogManager and
                    // BaseExceptionManager use it. If Open itself fails, the outer catch still
                    // hands this helper to LogException.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Writes the audit entry for the read before the business query runs, so a
                    // read that later fails still leaves an entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // An exception thrown here is logged through the user-center helper and
                        // rethrown. The outer catch then receives the same exception and calls
                        // LogException with it again.
                        try
                        {
                            // Business data lives on a separate connection whose database type and
                            // string both come from BaseSystemInfo, so the two databases need not
                            // be of the same kind.
                            dbHelper.Open(this.BusinessDbConnection);
                            // The manager is bound to this open helper and the caller's userInfo.
                            // It is created per call and not kept, so nothing carries over between
                            // requests.
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetDataTable(fieldName, values, tbticketsaleListEntity.FieldSortCode);
                            // Renames whatever table the manager returned to the entity table
                            // name, so callers always get the same name back. A DataTable with an
                            // empty TableName cannot be serialized, which matters when it is
                            // returned across the service boundary.
                            result.TableName = tbticketsaleListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // throw ex rethrows the same exception object but resets its stack
                            // trace to this point, so outer handlers and callers see a trace that
                            // begins here.
                            throw ex;//抛出异常
                        }
                        finally
                        {
                            // Closing in finally releases the business connection whether the
                            // query succeeded or threw; the using block then disposes the helper
                            // too.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;//抛出异常
                }
                finally
                {
                    // The user-center helper is closed last so that it stays open for the inner
                    // catch's exception logging until the business helper has already been closed.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only after both helpers are closed and no exception escaped, so the measured
            // time covers connection setup as well as the query.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取数据表02 GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择的列名</param>
        /// <param name="whereSql">where条件语句</param>
        /// <param name="sort">排序语句</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Runs a query built from an optional column list, where clause and order clause, all
            // passed to the manager as raw text fragments. When none is given, the manager
            // receives null for the columns and the where clause, plus the default sort set below.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so a caller
            // passing "" gets the same order as one passing nothing; any non-empty sort is used as
            // given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tbticketsaleListEntity.FieldSortCode;
            };
            var result = new DataTable(tbticketsaleListEntity.TableName);
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry records only the method label, not the where clause; the
                    // clause itself appears only in the text log written above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as in the in-list overload, applied after the manager
                            // builds the table from the caller's column list.
                            result.TableName = tbticketsaleListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取数据表03 GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">where条件</param>
        /// <param name="selectField">选择的列</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null,  string sort = null)
        {
            // Same flow as the where-clause overload, but the filter is a list of column/value
            // pairs handed to the manager instead of SQL text. ConvertUtil.ParametersToString
            // renders the pairs only for the log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The log line above is written before this default is applied, so a null sort logs an
            // empty 排序 value while the query still orders by FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tbticketsaleListEntity.FieldSortCode;
            };
            var result = new DataTable(tbticketsaleListEntity.TableName);
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The manager call below takes selectField first and the pair list
                            // second, the reverse of this method's own parameter order.
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = tbticketsaleListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取分页数据表01 GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择列名</param>
        /// <param name="whereSql">where条件语句</param>
        /// <param name="group">group by 分组语句</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and sets recordCount to the total row count. Unlike the
            // other readers, it calls the static DbLogic.GetDataTableByPage directly on the
            // business helper, passing the entity table and its id column, and never builds a
            // manager. sort is passed through unchanged, with no fallback to the sort-code column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // (1) 创建相关数据层
            var result = new DataTable(tbticketsaleListEntity.TableName);

            // recordCount is an out parameter and is assigned only through the DbLogic call. Every
            // path that skips that call ends in a rethrow, so the method never returns normally
            // without assigning it.
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label records only the method name; the page number and filters go
                    // only to the text log above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The id column is supplied alongside the sort so DbLogic knows the
                            // table's key. pageIndex, pageSize and group are forwarded as given,
                            // with no range or null check in this method.
                            dbHelper.Open(this.BusinessDbConnection);
                            // (2) 执行业务操作
                            result = DbLogic.GetDataTableByPage(dbHelper,out recordCount, tbticketsaleListEntity.TableName, tbticketsaleListEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            result.TableName = tbticketsaleListEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取实体01 GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public tbticketsaleListEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key. result starts as null and is overwritten only by
            // the manager's answer, so whatever GetEntity yields for a missing id is passed
            // straight back to the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tbticketsaleListEntity result = null;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Audit comes before the lookup, so the entry is written even when the entity
                    // is not found or the query throws.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Creating the manager after opening the business helper matters,
                            // because the manager is given the helper it will query through.
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作，按主键取实体
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编号取实体01 GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public tbticketsaleListEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Looks a record up by its code column instead of the key. If several rows share a
            // code, the manager's GetEntityByCode decides which one comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tbticketsaleListEntity result = null;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label here is 按编号取实体 without the 01 suffix that GetEntity uses, so
                    // searches of the audit log must use this exact text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作，按编码取实体
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 取 Id 值 GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取 Id 值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>ID</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Fetches the id column of the row whose code equals code. It does this through the
            // manager's single-pair GetProperty, with FieldCode as the filter and FieldId as the
            // target. result starts as string.Empty and takes whatever the manager returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit label is stored verbatim and has no effect on the query, which
                    // filters on FieldCode and reads FieldId.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldCode, code), tbticketsaleListEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 取 Name GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取 Name 值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but the target column is FieldName, so the value
            // returned is the name of the row whose code matches.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This label is also used by GetNameById, so audit entries from the two
                    // methods can be told apart only by the MethodInfo stored with them.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldCode, code), tbticketsaleListEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取 Name GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 取 Name 值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Filters on FieldId rather than FieldCode and reads FieldName. It works like
            // GetProperty01 with the target fixed to the name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Shares its audit label with GetNameByCode; the Id itself is written only to
                    // the text log, not to the audit entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldId, Id), tbticketsaleListEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取属性01 GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads the single column named by targetField from the row with the given id and
            // returns it as a string. targetField is forwarded unchanged as the column to read,
            // and the filter is always the id column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry does not record which column was read; targetField appears
                    // only in the text log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperty(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 取属性02 GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件键值对</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Generalises GetProperty01 to any single filter column, with the caller supplying
            // both the column and its value in parameter. Example: parameter ("Code","T01") with
            // targetField FieldName reads the name of the row whose code is T01.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null.
            // This happens before any connection opens and outside the try blocks, so a null
            // filter value never reaches the manager or the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 取属性03 GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件键值对数组</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Takes a list of filter pairs and passes it unchanged to the manager, which decides
            // how the pairs combine; this method only logs them and forwards the single string
            // result.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置 SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)

        /// <summary>
        /// 设置属性 01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the listed columns of the one row with the given id and returns the
            // manager's affected-row count. No transaction is used. The audit entry is written
            // only after the update succeeds, using the change description built just before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first even though it is used only after
                    // the update. A failure to reach it therefore stops the call before the
                    // business database is touched.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            string log = manager.GetUpdateLog(id, parameters);
                            // GetUpdateLog runs on the line above, before SetProperty. If it reads
                            // stored values, it sees the row as it was before this change;
                            // swapping the two calls would make it read the updated row.
                            result = manager.SetProperty(id, parameters);
                            // No audit entry is written before the work here. If the update
                            // throws, nothing reaches the audit log, and only BaseExceptionManager
                            // records the failure.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 设置属性 02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Turns the single filter pair into one id with GetProperty on FieldId, then updates
            // that id the same way SetProperty01 does. GetProperty returns a single string, so
            // only one id is updated here, even if the filter could match more rows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {

                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            string id = manager.GetProperty(whereParameter, tbticketsaleListEntity.FieldId);
                            // If no row matches, id holds whatever GetProperty returns for a miss,
                            // and that value still goes to GetUpdateLog and SetProperty. The count
                            // returned then depends on how the manager treats it.
                            string log = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The audit text pairs the resolved id with its change description,
                            // not with the filter pair the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        


        /// <summary>
        /// 设置属性 03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row that matches the filter list. GetProperties collects their ids,
            // then each id is updated and audited in turn, and the affected-row counts are added
            // up. Example: three matching rows each reporting 1 give 3. If GetProperties returns
            // an empty array, the loop does nothing and 0 is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            string[] ids = manager.GetProperties(whereParameters, tbticketsaleListEntity.FieldId);
                            // No transaction surrounds this loop. If an update part-way through
                            // throws, rows already updated stay changed while the exception is
                            // rethrown.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // One audit entry is written per id, right after that id's update,
                                // so the audit log matches the rows changed before any failure.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        

        /// <summary>
        /// 设置属性 04
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose name column holds one of values. Ids
            // are resolved with GetProperties on FieldId, and each is updated inside one business
            // transaction, so on any exception the rollback in the catch undoes all of them.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws ArgumentNullException when values is null. It runs before any
            // connection or transaction starts, so the failure is never written to the exception
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins right after Open and before the id lookup, so
                            // the lookup and the updates run within the same transaction.
                            dbHelper.BeginTransaction();
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            string[] ids = manager.GetProperties(name, values, tbticketsaleListEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction. A rollback later in the loop
                                // therefore does not remove entries already written for earlier
                                // ids.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit comes only after every id has been updated; result then holds
                            // the sum of the per-row counts.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before logging and rethrowing, so the business
                            // changes are undone before the exception leaves this block; the outer
                            // catch then logs the same exception again.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        

        /// <summary>
        /// 设置属性 05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Works like SetProperty04, but applies a list of update pairs and takes a shortcut
            // when name is id. Example: name "Code" with values {"A","B"} updates every listed
            // column on the rows with those codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            string[] ids = null;
                            // name is lower-cased and compared to "id", so "ID" or "Id" skips the
                            // lookup and treats values as the ids themselves; any other name
                            // resolves ids through GetProperties. A null name throws
                            // NullReferenceException here, inside the transaction, so the call is
                            // rolled back and logged.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, tbticketsaleListEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());//id值
                            // In the id case, each value is turned into a string with ToString and
                            // a null stays null. For example, values {5, "7", null} give ids {"5",
                            // "7", null}, and the null id is still passed to GetUpdateLog and
                            // SetProperty.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit runs only once the loop finishes without throwing; result is
                            // the sum of the per-id counts.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置批量属性 SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 设置批量属性 
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids with updateValues by position and sets updateField on each row to its own
            // value, all in one transaction. Example: ids {"a","b"}, updateField "State" and
            // updateValues {"1","0"} set a to 1 and b to 0, and the method returns the sum of both
            // update counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // This start-of-batch audit entry is written before validation, so even a
                    // rejected call leaves it; per-row entries follow inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);

                            // The lengths must match because the loop indexes updateValues by the
                            // position in ids. The check runs before BeginTransaction, so a
                            // mismatch rejects the whole batch before any row changes. Example: 3
                            // ids and 2 values throw here.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                // The mismatch exception is logged here, then thrown into the
                                // inner catch and from there to the outer catch, each of which
                                // also calls LogException.
                                throw ex;
                            }
                            dbHelper.BeginTransaction();
                            // (2) 执行业务操作
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each id is updated with a single column/value pair built from
                                // updateField and the value at the same index.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // i is advanced in step with the foreach so updateValues[i] stays
                                // aligned with the current id; it has to remain the last statement
                                // of the loop body.
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编号设置批量属性 SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号设置批量属性 
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but rows are chosen by code. Each code and its positional
            // value become a single-pair filter and a single-pair update for the manager's
            // SetProperty, and the counts are added up. No change description is built; the audit
            // text holds just the code, the column and the new value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry comes before the loop; one is written per code after that
                    // code's update.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // (2) 执行业务操作
                            int i = 0;
                            // There is no length check here. If updateValues is shorter than
                            // codes, updateValues[i] throws IndexOutOfRangeException at the first
                            // missing index, inside the transaction, so earlier updates are rolled
                            // back; values beyond codes.Length are ignored.
                            foreach (string code in codes)
                            {
                                result += manager.SetProperty(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // The index moves with the foreach so each code is paired with the
                                // update value at the same position.
                                i++;
                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取属性列表 GetProperties(BaseUserInfo userInfo, string fieldName,string[] values, string targetField)
        /// <summary>
        /// 获取属性列表 
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns, as a string array, the targetField values of all rows whose fieldName is in
            // values. result starts as an empty array but is replaced by whatever the manager
            // returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            var result = new string[] { };
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the lookup and names only the method; the
                    // field, the values and the target column go to the text log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 获取属性列表 GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取属性列表 
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the in-list overload, but filters with a list of column/value pairs.
            // SetProperty03 uses this same manager method to collect the ids it updates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            var result = new string[] { };
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 增加 Add(BaseUserInfo userInfo, tbticketsaleListEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 增加 
        /// </summary>
        public string Add(BaseUserInfo userInfo, tbticketsaleListEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the id string from AddEntity, with statusCode set to
            // OKAdd and statusMessage taken from the manager. statusCode is cleared first, while
            // statusMessage is assigned only on the success path; the compiler accepts this
            // because every other path ends in a throw.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            statusCode = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // No transaction is opened for the single insert, so AddEntity's own
                            // statement either succeeds or throws on its own.
                            result = manager.AddEntity(entity);

                            // The status is set to OKAdd once AddEntity returns without throwing;
                            // the returned id is not inspected first.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry carries the new id, so it can be written only after
                            // the insert has produced one.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 更新 Update(BaseUserInfo userInfo, tbticketsaleListEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新 
        /// </summary>
        public int Update(BaseUserInfo userInfo, tbticketsaleListEntity entity, out string statusCode, out string statusMessage)
        {
            // Writes a changed entity back with UpdateEntity and returns its count. log is
            // declared before the helpers but filled only inside, with the change description from
            // GetUpdateLog.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            log = manager.GetUpdateLog(entity);
                            // GetUpdateLog runs first, on the line above. A description built from
                            // stored values therefore reflects the row before UpdateEntity changes
                            // it.
                            result = manager.UpdateEntity(entity);

                            // OKUpdate is set whatever count UpdateEntity returned, so a call that
                            // changed 0 rows still reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id.ToString() is evaluated after the update, and the audit
                            // text pairs that id with the description built earlier.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态 SetDeleted(BaseUserInfo userInfo, string id)

        /// <summary>
        /// 置删除状态 01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>受影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Calls the manager's SetDeleted with the id and false and returns its count. The
            // audit entry with the id is written before the business connection opens, so it
            // exists even when the operation then fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态 SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 置删除状态 02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {	
            // Wraps the single condition pair in a one-element array and calls a SetDeleted
            // overload that takes pairs with no second argument, unlike overloads 01 and 03, which
            // pass false.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException on a null value, both here
            // and in the audit text. This first use is outside the try blocks, so the call fails
            // before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.SetDeleted(new[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 置删除状态 SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 置删除状态 03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {	
            // Forwards the whole pair list together with false. The list is rendered twice by
            // ParametersToString: once for the text log and once for the audit entry written
            // before the update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 按编号置删除状态 SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号置删除状态 01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>受影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds a FieldCode pair from code, passes it to the manager's single-pair
            // SetDeleted, and returns the resulting count. Unlike the SetDeleted overloads, the
            // audit entry is written after the operation, so a failed call leaves no audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tbticketsaleListEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量增加 BatchAdd(BaseUserInfo userInfo, tbticketsaleListEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tbticketsaleListEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts all entities in one business transaction; if any AddEntity throws, the
            // rollback undoes the earlier inserts in the batch. result is overwritten on each
            // pass, so only the last id is returned. Three entities return the third id, and an
            // empty array returns string.Empty while still reporting OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            foreach (tbticketsaleListEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // One audit entry is written per inserted id. These go to the
                                // user-center database and are not undone by a later rollback of
                                // the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Status is assigned before CommitTransaction. A failing commit still
                            // takes the rollback path, and the exception replaces the normal
                            // return.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量更新 BatchUpdate(BaseUserInfo userInfo, tbticketsaleListEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tbticketsaleListEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction, building each change description before its
            // UpdateEntity call and adding up the counts. Example: two entities each updating one
            // row return 2; if the second throws, the first is rolled back too.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // (2) 执行业务操作
                            foreach (tbticketsaleListEntity entity in entities)
                            {
                                string log = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                // entity.Id is joined into the text by string concatenation, so if
                                // it is null it contributes empty text instead of throwing.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }

                            // OKUpdate is reported once the loop finishes, whatever the total
                            // count, including 0 for an empty array.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 批量置删除标志 BatchSetDelete(BaseUserInfo userInfo, string[] ids)

        /// <summary>
        /// 批量置删除标志 
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>受影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes the whole id array to the manager's array form of SetDeleted in a single call
            // inside a transaction, so the manager gets every id at once rather than one call per
            // id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join throws ArgumentNullException for a null ids array, before any connection
            // or transaction starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids) + "");
            int result = 0;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry lists all ids and is written before the business work, so it
                    // remains even if the transaction is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // (2) 执行业务操作
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量置删除标志（按编号）BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量置删除标志（按编号）
        /// </summary>
        /// <param name="userInfo">登录用户相关信息</param>
        /// <param name="codes">实体编号数组</param>
        /// <returns>受影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Turns codes into ids with GetProperties on FieldCode, then sets the delete flag on
            // those ids in one SetDeleted call inside a transaction, returning the manager's
            // count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            
            int result = 0;
            // ids is declared before the helpers but assigned and read only inside the inner try
            // block.
            string[] ids = null;
            // (1) 创建相关数据层
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 业务数据库
                    using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            tbticketsaleListManager manager = new tbticketsaleListManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction, and a row changed between the lookup and the update is
                            // not checked again.
                            ids = manager.GetProperties(tbticketsaleListEntity.FieldCode, codes, tbticketsaleListEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // (2) 执行业务操作
                            result = manager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry is written after CommitTransaction and lists the
                            // resolved ids rather than the codes; if this write throws, the
                            // business changes have already been committed.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;//抛出异常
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
                    throw ex;//抛出异常
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
