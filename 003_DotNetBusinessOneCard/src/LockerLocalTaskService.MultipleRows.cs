/*
 * Exposes read, update, delete and batch operations on the locker local task table as
 * self-contained calls. Each call opens two database helpers in a fixed nesting: first the
 * user-center connection, which carries access and exception logs, then the business connection,
 * on which a LockerLocalTaskManager (or DbLogic for paging) does the actual work. Every method
 * brackets its work between BaseBusinessLogic.StartDebug and EndDebug and writes a LogUtil text
 * line before any connection opens. The business helper is always closed before the user-center
 * helper. Errors are logged through the user-center helper and rethrown, so EndDebug runs only on
 * success. Methods that call BeginTransaction commit or roll back business changes only; log rows
 * written through the user-center helper stay outside that transaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
    /// 基础数据表 操作。
    /// 2、代码生成器会重写此文件，自定义相关逻辑后请备份当前文件。
    /// 3、里面实现了部分常用的数据处理，不采用此方式亦可继承于接口。
    ///   如：
    ///      public partial class LockerLocalTaskService : MarshalByRefObject, ILockerLocalTaskService
    /// </summary>
    public partial class LockerLocalTaskService
    {
        #region 取数据表

        /// <summary>
        /// 取实体记录--根据条件
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="fieldName">关联属性名</param>
        /// <param name="values">属性值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that is handed back to EndDebug at the end of the
            // method; because every catch below rethrows, EndDebug is reached only when the query
            // completes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is built before any connection opens, so a null userInfo or a null
            // values array throws here, inside string.Join or on RealName, and nothing is written
            // to the database logs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",",values) + ")");

            // This empty table, already named after the entity table, is only a placeholder: on
            // success it is replaced by the manager's result, and on failure the method throws
            // instead of returning it.
            DataTable dt = new DataTable(LockerLocalTaskEntity.TableName);
            // The user-center helper comes from the configured user-center database type and is
            // disposed by the using block; it carries the access log and every exception log for
            // this call, but never the query itself.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection must be open before the access log below and
                    // before any exception logging in the catch blocks, because all of them write
                    // through this helper.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is recorded before the business query runs, so a failed query
                    // still leaves an access entry labelled 获取数据表01.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The business helper is nested inside the user-center one, so the business
                    // connection's lifetime lies wholly within the user-center connection's
                    // lifetime.
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // The manager is bound to this open business helper and to the caller,
                            // and lives only for this one call.
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The manager receives fieldName, the whole values array and the
                            // sort-code field as ordering; this overload offers no other sort
                            // order.
                            dt = manager.GetDataTable(fieldName, values, LockerLocalTaskEntity.FieldSortCode);
                            // The returned table replaces the placeholder and may carry a
                            // different name, so TableName is set again and callers can rely on
                            // the entity table name.
                            dt.TableName = LockerLocalTaskEntity.TableName;
                        }
                        catch (Exception exBsnDb)
                        {
                            // A business-side failure is logged through the still-open user-center
                            // helper and rethrown; the outer catch then receives the same
                            // exception and logs it a second time.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both the
                            // success and the failure path, before the outer finally closes the
                            // user-center connection.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    // Failures while opening the user-center connection, while writing the access
                    // log, or escaping the inner block all arrive here and are logged before they
                    // are rethrown.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    // Runs last, so the user-center connection stays open for every log write made
                    // during the call.
                    userCenterDbHelper.Close();
                }
            }
            // Not reached when an exception propagates, so EndDebug sees only calls that returned
            // a table.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表--根据条件
        /// </summary>
        /// <param name="selectField">取列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) {
            // Uses the same two-connection pattern as the fieldName overload. Here the caller
            // supplies the column list, a raw where clause and the ordering, and all of them pass
            // to the manager unchanged except an empty sort.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The column list and the where clause are written verbatim into the text log, so
            // whatever the caller sends appears there exactly as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code field: for example, sort "" becomes
            // LockerLocalTaskEntity.FieldSortCode, while "Id DESC" is passed on untouched.
            if (string.IsNullOrEmpty(sort))
                sort = LockerLocalTaskEntity.FieldSortCode;

            // As in the other readers, this named empty table is discarded on success and is never
            // returned on failure.
            DataTable dt = new DataTable(LockerLocalTaskEntity.TableName);
            // The user-center helper is created first because the access log and both catch blocks
            // need it open.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is logged under the label 获取数据表02 before the query, so even a
                    // where clause the database rejects leaves an access entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    // The business connection is opened only after the access log is written.
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // selectField and whereSql may be null, which is their default; what
                            // null means for the query is decided by the manager.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed so the result always carries the entity table name, whatever
                            // name the manager produced.
                            dt.TableName = LockerLocalTaskEntity.TableName;
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged through the user-center helper, then rethrown to the outer
                            // catch, which logs the same exception again.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Closed in finally on every path, before the outer finally runs.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    // Rethrowing keeps the failure visible to the service caller after it has been
                    // recorded.
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped, so the debug end pairs only with successful
            // calls.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取数据表--根据条件
        /// </summary>
        /// <param name="selectField">取列</param>
        /// <param name="parameters">条件</param>
        /// <param name="sort">排序</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) {
            // Parameterised variant of the where-clause overload: conditions arrive as name/value
            // pairs instead of SQL text, and selectField and sort follow the list because they are
            // optional.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pairs only for the text log, and it runs
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the where-clause overload: a null or empty sort becomes the
            // sort-code field.
            if (string.IsNullOrEmpty(sort))
                sort = LockerLocalTaskEntity.FieldSortCode;

            // Placeholder named after the entity table; the manager's table replaces it on
            // success.
            DataTable dt = new DataTable(LockerLocalTaskEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is logged as 获取数据表03 before the business connection exists.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The pair list is forwarded as is; building the condition from the
                            // pairs is left to the manager.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed for the same reason as in the other readers: callers rely on
                            // the entity table name.
                            dt.TableName = LockerLocalTaskEntity.TableName;
                        }
                        catch (Exception exBsnDb)
                        {
                            // Recorded through the user-center helper, which is still open at this
                            // point.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Releases the business connection whether or not the query succeeded.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped on failure, because the catch blocks rethrow.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 分页--取本单据数据
        /// </summary>
        /// <param name="recordCount">总记录</param>
        /// <param name="sort">排序</param>
        /// <param name="userInfo">用户对象</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">Group SQL</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other readers, sort is required and gets no default, and the query goes
            // through DbLogic instead of a LockerLocalTaskManager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex is written to the text log but pageSize is not, so the text log alone does
            // not show the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Placeholder only; DbLogic's table replaces it.
            DataTable dt = new DataTable(LockerLocalTaskEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access log is written before paging starts, under the label 取分页数据表01.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection must be open before DbLogic receives the
                            // helper.
                            bsnDb.Open(BusinessDbConnection);
                            // DbLogic receives the business helper, the entity table name and its
                            // id field, together with the caller's sort, page position, columns,
                            // where clause and group clause. It also fills recordCount; the
                            // compiler accepts an out value that is assigned only here because
                            // every failure path throws instead of returning.
                            dt = DbLogic.GetDataTableByPage(bsnDb, out recordCount, LockerLocalTaskEntity.TableName, LockerLocalTaskEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paging table is renamed like every other result, so callers see
                            // the entity table name.
                            dt.TableName = LockerLocalTaskEntity.TableName;
                        }
                        catch (Exception exBsnDb)
                        {
                            // The paging error is logged through the user-center helper and then
                            // reported again by the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Closed even when DbLogic throws.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only after a successful page read with recordCount assigned.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region 取实体

        /// <summary>
        /// 取得本单据实体类--by pk
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>实体</returns>
        public LockerLocalTaskEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Reads one entity by primary key and returns whatever manager.GetEntity produces for
            // that id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null but is returned only after the manager call completes, so a failure
            // throws rather than returning null.
            LockerLocalTaskEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is logged with the label 取实体01 before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The id string goes straight to the manager; no check for null or
                            // empty is made here.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exBsnDb)
                        {
                            // The read failure is logged, then the outer catch logs it again
                            // before it reaches the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Released on every path, including when GetEntity throws.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The result is what the manager returned, passed on unchanged.
            return entity;
        }

        /// <summary>
        /// 取得本单据实体类--by Code
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>实体</returns>
        public LockerLocalTaskEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same as GetEntity, but the lookup key is the code column; which row comes back when
            // several share a code is decided by manager.GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Null until the manager call returns.
            LockerLocalTaskEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry uses the label 按编号取实体 and is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The code is passed as given, with no trimming or empty check.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged through the user-center helper, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Only successful lookups reach the debug end.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 取属性
        /// <summary>
        /// 取Id主键值
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>Id主键值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Maps a code to its primary key with a single-condition property lookup: the
            // condition is FieldCode = code, and the column read back is FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned until the manager returns; the compiler allows this because every
            // failure path rethrows.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // Example: code "L-01" becomes the pair (FieldCode, "L-01"), and the
                            // FieldId value of the row the manager selects is returned as a
                            // string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerLocalTaskEntity.FieldCode, code), LockerLocalTaskEntity.FieldId);
                        }
                        catch (Exception exBsnDb)
                        {
                            // A lookup failure is logged and rethrown instead of returning an
                            // empty id.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The value is returned exactly as the manager produced it.
            return result;
        }

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>单位名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same single-condition lookup as GetIdByCode with a different target column:
            // FieldCode = code selects the row, and FieldName is returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Assigned only by the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the business connection opens.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // Example: code "L-01" yields the FieldName value of the row the
                            // manager finds for that code.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerLocalTaskEntity.FieldCode, code), LockerLocalTaskEntity.FieldName);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Recorded, then rethrown to the outer handler.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The name string is returned unchanged.
            return result;
        }

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="Id">Id</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>单位名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Lookup keyed by primary key: FieldId = Id selects the row and FieldName is returned,
            // which is GetProperty with targetField fixed to FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Set only when the manager returns.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The Id parameter is placed into the condition pair without
                            // conversion.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerLocalTaskEntity.FieldId, Id), LockerLocalTaskEntity.FieldName);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged through the user-center helper and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned as the manager gave it.
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="targetField">取列</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the id-keyed lookups: any targetField can be read from the row with
            // FieldId = id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Assigned only inside the business block; every other path throws.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged as 获取属性01 before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // targetField is a column name supplied by the caller and passed to
                            // the manager unchanged, so the caller decides which column is read.
                            result = manager.GetProperty(new KeyValuePair<string, object>(LockerLocalTaskEntity.FieldId, id), targetField);
                        }
                        catch (Exception exBsnDb)
                        {
                            // A failure, for example with a column name the database rejects, is
                            // logged here and then again by the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Only reached after the manager returned a value.
            return result;
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>返回列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads targetField from the row selected by one caller-chosen name/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while the log text is built, so a pair with
            // a null value throws a NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Assigned only by the manager.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is recorded before the business connection opens.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The pair is forwarded whole; the manager turns it into the
                            // condition.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's single string for the condition.
            return result;
        }

        /// <summary>
        /// 取属性Parameter
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="targetField"></param>
        /// <param name="userInfo">用户对象</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) {
            // Multi-condition form: all pairs in parameters are handed to the manager together,
            // and one string is returned for targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString formats the list only for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Assigned only when the manager call succeeds.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access is logged as 获取属性03 ahead of the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The whole list is passed at once; combining the conditions is the
                            // manager's job.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Failures are logged with the caller's identity, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The value comes straight from the manager.
            return result;
        }

        /// <summary>
        /// 设置属性值--根据主键
        /// </summary>
        /// <param name="parameter">属性参数</param>
        /// <param name="id">主键</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with this id and returns the
            // manager's count. Unlike the readers, the operation is logged after the change, so
            // the log entry can carry the change description.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Stays 0 unless the manager returns a count; it is assigned once rather than
            // accumulated, because only one id is updated.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first even though nothing is logged until the update finishes,
                    // because the exception logging in both catch blocks needs this helper open.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // One manager both describes and applies the change, on the same
                            // business connection.
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // 写日志，在更新前写日志
                            string logText = manager.GetUpdateLog(id, parameters);
                            // SetProperty runs after GetUpdateLog, so the log text is produced
                            // while the row still holds its previous values.
                            result = manager.SetProperty(id, parameters);
                            // Written to the user-center database only when the update returned
                            // normally, with the label 设置属性01, the id and the pre-update text.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception exBsnDb)
                        {
                            // If the update fails, no operation entry is written, only this
                            // exception entry.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Business connection released on every path.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's count for the single id is returned.
            return result;
        }

        /// <summary>
        /// 设置属性值--根据条件
        /// </summary>
        /// <param name="parameter">属性参数</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves one id from a single condition, then updates that row the way SetProperty01
            // does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Set by the single update below.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // GetProperty yields a single string, so only one id is resolved even
                            // when several rows satisfy the condition; SetProperty03 collects an
                            // array of ids instead.
                            string id = manager.GetProperty(whereParameter, LockerLocalTaskEntity.FieldId);
                            // 写日志，在更新前写日志
                            string logText = manager.GetUpdateLog(id, parameters);

                            // The id from the lookup is used without any check before the update.
                            result = manager.SetProperty(id, parameters);
                            // The log entry names the resolved id, not the original condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新" + "(Id:" + id + ")：" + logText);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged and rethrown; no transaction is opened in this overload.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count reported for that one id.
            return result;
        }

        /// <summary>
        /// 设置属性值--根据条件
        /// </summary>
        /// <param name="parameter">属性参数</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every id returned for a set of conditions, one row at a time, and returns
            // the sum of the per-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates across the loop below; for example, three ids that each report 1 give 3.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the loop, because every iteration writes a log row
                    // through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);

                            // All ids are fetched before the first update, so the loop works on a
                            // fixed list even if the updates change columns used in
                            // whereParameters.
                            string[] ids = manager.GetProperties(whereParameters, LockerLocalTaskEntity.FieldId);
                            // 写日志，在更新前写日志
                            foreach (string id in ids)
                            {
                                // Built for each id before that id's update, so each log entry
                                // describes its own row.
                                string logText = manager.GetUpdateLog(id, parameters);
                                // No transaction is opened in this overload, so if a later id
                                // fails, the updates already made to earlier ids are kept.
                                result += manager.SetProperty(id, parameters);
                                // One log row is written per updated id.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新" + "(id:" + id + ")：" + logText);
                            }

                        }
                        catch (Exception exBsnDb)
                        {
                            // The error is logged after any partial progress; the earlier rows
                            // stay updated.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The sum of the counts for all ids processed.
            return result;
        }

        /// <summary>
        /// 批量对应设置父属性值--根据条件值fieldName
        /// </summary>
        /// <param name="parameter">属性参数</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every id that GetProperties returns for the name
            // column and the values, inside a business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is an object array that is only joined with commas for the text log; a null
            // array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Summed over all updated ids.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and all
                            // updates run on the same transactional business connection.
                            bsnDb.BeginTransaction();
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);

                            // The ids are collected once, before any update.
                            string[] ids = manager.GetProperties(name, values, LockerLocalTaskEntity.FieldId);
                            // 写日志，在更新前写日志
                            foreach (string id in ids)
                            {
                                // The single-pair overload of GetUpdateLog matches the single-pair
                                // update on the next line.
                                string logText = manager.GetUpdateLog(id, parameter);
                                // Adds each row's count to the total.
                                result += manager.SetProperty(id, parameter);
                                // Log rows go through the user-center helper, outside the business
                                // transaction, so a later rollback does not remove entries already
                                // written for earlier ids.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新" + "(id:" + id + ")：" + logText);
                            }
                            // Committed only after every id has been updated; any exception skips
                            // this and reaches the rollback.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Undoes all updates made in this call before the error is logged and
                            // rethrown.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            // Closed after the commit or the rollback has run.
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The total count is returned only after a successful commit.
            return result;
        }

        /// <summary>
        /// 批量对应设置父属性值--根据条件值fieldName
        /// </summary>
        /// <param name="parameter">属性参数</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but sets a list of column/value pairs and lets the caller pass
            // primary keys directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulated across the ids.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // Opened before the id resolution, so a failure there is also rolled
                            // back.
                            bsnDb.BeginTransaction();
                            // The manager shares the transactional business helper.
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // 写日志，在更新前写日志
                            string[] ids = null;
                            // The comparison uses ToLower, so for name "Id" or "ID" the values
                            // themselves are the ids, and Array.ConvertAll turns each into its
                            // string form while keeping nulls, so {5, null} becomes {"5", null}.
                            // For any other column, such as "Code" with {"C1","C2"}, the ids are
                            // looked up first. A null name throws here, inside the transaction, so
                            // it is rolled back.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, LockerLocalTaskEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // Each id, including a null produced by the direct-id branch, is
                            // passed to the manager unchanged.
                            foreach (string id in ids)
                            {
                                // Built per id, before that id's values change.
                                string logText = manager.GetUpdateLog(id, parameters);
                                // Adds the row's count to the running total.
                                result += manager.SetProperty(id, parameters);
                                // The log rows are outside the business transaction and remain
                                // after a rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新" + "(id:" + id + ")：" + logText);
                            }
                            // Reached only when every id was processed without an exception.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Every update made since BeginTransaction is discarded.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The sum of the per-id counts, returned after the commit.
            return result;
        }

        /// <summary>
        /// 批量对应更新
        /// </summary>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">新值</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) {
            // Pairs ids and updateValues by position: ids[i] gets updateField set to
            // updateValues[i]. With ids {"a","b"} and values {"1","2"}, a gets 1 and b gets 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before any check, so a null ids or updateValues
            // array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + 
                "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Accumulated over the paired updates.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before the length check, so even a rejected call
                    // leaves one.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened before validation, so the mismatch
                            // check runs with the connection open.
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // 更新数据
                            if (ids.Length != updateValues.Length)
                            {
                                // Unequal lengths are rejected before BeginTransaction, so nothing
                                // is updated; for example, 3 ids with 2 values fail at once.
                                Exception exBsnDb = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged here, and again by each of the two catch blocks it passes
                                // through on the way out.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                                throw exBsnDb;
                            }
                            // All the paired updates share this transaction.
                            bsnDb.BeginTransaction();
                            // count is the position shared by ids and updateValues, and it
                            // advances once per id.
                            int count = 0;
                            foreach (string id in ids)
                            {
                                // The same pair is built twice, once for the log text and once for
                                // the update, both from updateValues[count].
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // The single-pair overload of the manager updates just this one
                                // column for this one id.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // One entry per id, kept even if a later failure rolls the
                                // business changes back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                // Keeps the value index aligned with the current id.
                                count++;
                            }
                            // Committed only when every pair was applied.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Rolls back all paired updates on any failure.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The total count across all pairs.
            return result;
        }

        /// <summary>
        /// 批量按编号对应更新
        /// </summary>
        /// <param name="codes">编号</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">新值</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) {
            // Code-keyed form of SetBatchProperties: codes[i] selects the row and updateField is
            // set to updateValues[i]. No length check is made, so updateValues must have at least
            // as many entries as codes; otherwise indexing throws inside the transaction and
            // everything is rolled back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + 
                "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Summed over all codes.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business work because every iteration logs through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // The manager is created before the transaction begins, on the same
                            // helper.
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // 更新数据
                            bsnDb.BeginTransaction();
                            // The position shared by codes and updateValues.
                            int count = 0;
                            foreach (string code in codes)
                            {
                                // The manager receives the code condition directly, with no id
                                // lookup and no GetUpdateLog call, so the log entry holds only the
                                // code, the column and the new value.
                                result += manager.SetProperty(new KeyValuePair<string, object>(LockerLocalTaskEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[count]));
                                // The new value is logged as given; no previous value is recorded.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[count]);
                                // Moves to the value for the next code.
                                count++;
                            }
                            // All code-based updates become visible together.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Any failure, including an index past the end of updateValues, undoes
                            // all earlier updates in this call.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The sum of the manager's counts over all codes.
            return result;
        }
        #region 以数组值为条件取属性值数组
        /// <summary>
        /// 取属性数组值--根据条件值
        /// </summary>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">目标列</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values for rows matched by fieldName against the values
            // array, as one string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined only for the text log; a null array throws before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",",values) + ")，获取列数组：" + targetField);

            // Assigned only by the manager.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access logged as 取多属性01 before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The array comes straight from the manager; its order and any
                            // duplicates are as the manager returns them.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned as produced by the manager.
            return result;
        }
        
        /// <summary>
        /// 取属性数组值--根据Parameters条件值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Array form of GetProperty03: every row matching the pair list contributes a
            // targetField value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The conditions are formatted only for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned only on success.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Access logged before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The pair list and the target column are forwarded unchanged.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Recorded with the caller's identity, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's array, unchanged.
            return result;
        }
        #endregion

        #endregion

        #region 增删改

        /// <summary>
        /// 增加实体类
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, LockerLocalTaskEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key from AddEntity, together with a status code
            // and a status message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // id stays empty unless AddEntity returns. statusCode is reset to empty at the start,
            // while statusMessage is assigned only on success, which the compiler allows because
            // every failure throws.
            string id = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before the insert, because the insert is logged through it
                    // afterwards.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // No transaction is used for a single insert.
                            id = manager.AddEntity(entity);
                            // The name of the OK member becomes the status code string.
                            statusCode = StatusCode.OK.ToString();
            		        // The manager turns that code string into the message returned to the
            		        // caller.
            		        statusMessage = manager.GetStateMessage(statusCode);
                            // The insert is logged after it succeeds, with the new id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (Exception exBsnDb)
                        {
                            // If the insert fails, there is no 新增实体 entry, only the exception
                            // entry.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The key returned by AddEntity.
            return id;
        }

        /// <summary>
        /// 更新实体记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, LockerLocalTaskEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity from its fields, logging the change after it is applied.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            // Assigned once from UpdateEntity.
            int result = 0;
            // Cleared first; on success it becomes the OKUpdate code.
            statusCode = string.Empty;

            // Holds the description built before the update.
            string logText = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so that both the operation log and the exception logs can use
                    // it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // 写日志，在更新前写日志
                            logText = manager.GetUpdateLog(entity);
                            // GetUpdateLog(entity) has already run, so the text reflects the
                            // stored row before UpdateEntity changes it.
                            result = manager.UpdateEntity(entity);
                            // OKUpdate, not OK, marks a successful update.
                            statusCode = StatusCode.OKUpdate.ToString();
            		        // The message comes from the manager for the update code.
            		        statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the update, keyed by entity.Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception exBsnDb)
                        {
                            // The failed update is logged without the change text.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count from UpdateEntity.
            return result;
        }

        /// <summary>
        /// 删除实体--根据条件
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Passes one id to manager.SetDeleted and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Assigned once from the manager.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the update methods, the operation is logged before the business call,
                    // so the log records the attempt even if it then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" +id + "）");
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The manager receives the id unchanged; no transaction is opened.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception exBsnDb)
                        {
                            // The failure is logged after the attempt entry written earlier.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's count.
            return result;
        }

        /// <summary>
        /// 删除实体--根据条件
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks deleted the rows selected by one name/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, parameter.Value.ToString() runs while the log text is built, so
            // a null value throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The attempt is logged with the condition before the business call;
                    // Value.ToString() is evaluated here a second time.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The single pair is wrapped in a one-element array to use the
                            // manager's array overload.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exBsnDb)
                        {
                            // Logged and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Whatever count the manager reported.
            return result;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="parameters">主数据条件</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Multi-condition delete; the pair list decides which rows the manager marks.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The pair list is rendered for the text log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The conditions are also recorded in the user-center log before the business
                    // call.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The list is passed through unchanged.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception exBsnDb)
                        {
                            // Recorded, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's count.
            return result;
        }

        /// <summary>
        /// 逻辑删除实体类--by Code
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks deleted the rows whose code column equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            // Set once by the manager call.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business call because the log entry follows it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The pair (FieldCode, code) is passed to the manager's single-pair
                            // SetDeleted; no transaction is opened.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(LockerLocalTaskEntity.FieldCode, code));
                            // Logged only after the call returns, unlike SetDeleted01 to 03, which
                            // log beforehand.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exBsnDb)
                        {
                            // A failure leaves only the exception entry.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's count.
            return result;
        }

        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="entities">实体</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, LockerLocalTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Adds all entities in one business transaction. It returns only the key of the last
            // entity added, or an empty string when entities is empty; a null array throws inside
            // the try and is rolled back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Remains empty if the loop never runs.
            string primaryKey = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // The transaction opens before the first insert.
                            bsnDb.BeginTransaction();
                            // The manager shares the transactional helper.
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            foreach (LockerLocalTaskEntity entity in entities)
                            {
                                // primaryKey is overwritten on each pass, so three entities leave
                                // only the third key; the per-entity log entries are the only
                                // record of the others.
                                primaryKey = manager.AddEntity(entity);
                                // Each key is logged immediately, outside the business
                                // transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + primaryKey + "）");
                            }
                            // Status is set after the loop, so it reports OK only when every
                            // insert returned.
                            statusCode = StatusCode.OK.ToString();
            		        // The message is produced before the commit.
            		        statusMessage = manager.GetStateMessage(statusCode);
                            // All inserts become visible together.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Discards every insert from this call, although their log entries
                            // remain.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The last key added, or empty.
            return primaryKey;
        }

        /// <summary>
        /// 批量更新实体记录
        /// </summary>
        /// <param name="entities">实体</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, LockerLocalTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates all entities in one business transaction and returns the sum of their
            // counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Accumulated over entities.
            int result = 0;
            // Cleared at the start and set to OKUpdate after the loop.
            statusCode = string.Empty;

            // Reused for each entity in turn.
            string logText = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            // Every UpdateEntity in the loop runs under this transaction.
                            bsnDb.BeginTransaction();
                            // Shares the business helper and therefore its transaction.
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            foreach (LockerLocalTaskEntity entity in entities)
                            {
                                // 写日志，在更新前写日志
                                logText = manager.GetUpdateLog(entity);
                                // Counts are summed across entities; the log text for each entity
                                // was taken before its own update.
                                result += manager.UpdateEntity(entity);
                                // Each entry carries that entity's Id and its pre-update
                                // description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            // Set only when every entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
            		        // The message for the update code, produced before the commit.
            		        statusMessage = manager.GetStateMessage(statusCode);
                            // Makes all updates visible together.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Undoes all updates from this call; the log rows already written
                            // stay.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The summed count.
            return result;
        }

        /// <summary>
        /// 批量逻辑删除实体类--by Id
        /// </summary>
        /// <param name="ids">ID数组</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks deleted all ids in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids is joined for the text log, so a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Assigned from the single manager call.
            int result = 0;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // All ids are logged to the user-center database before the transaction
                    // starts.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // The transaction starts after the manager is created; both use the
                            // same business helper.
                            bsnDb.BeginTransaction();
                            // The whole ids array goes to the manager in one call, and the count
                            // it returns becomes the result.
                            result = manager.SetDeleted(ids);
                            // Committed only when SetDeleted returned.
                            bsnDb.CommitTransaction();
                        }
                        catch (Exception exBsnDb)
                        {
                            // Rolls back whatever the manager changed.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's count.
            return result;
        }

        /// <summary>
        /// 批量逻辑删除实体类--by Code 超级SQL接口，请慎用！
        /// </summary>
        /// <param name="codes">Code数组</param>
        /// <param name="userInfo">用户对象</param>
        /// <returns>成功失败</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to ids, then marks those ids deleted in one call inside a
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes is joined for the text log before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Set from the delete call.
            int result = 0;
            // Declared ahead of the using blocks; it is read only inside the try.
            string[] ids = null; 
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business work because the final log entry goes through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper bsnDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            bsnDb.Open(BusinessDbConnection);
                            LockerLocalTaskManager manager = new LockerLocalTaskManager(bsnDb, userInfo);
                            // Codes are translated to ids before BeginTransaction, so the lookup
                            // runs outside the transaction.
                            ids = manager.GetProperties(LockerLocalTaskEntity.FieldCode,codes,LockerLocalTaskEntity.FieldId);
                            // Only the delete below is covered by this transaction.
                            bsnDb.BeginTransaction();
                            // The resolved id array is passed whole to the manager.
                            result = manager.SetDeleted(ids);
                            // Committed before the log entry is written.
                            bsnDb.CommitTransaction();
                            // Logged after commit, and it lists the resolved ids rather than the
                            // codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exBsnDb)
                        {
                            // Rolls back the delete if anything failed after BeginTransaction.
                            bsnDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exBsnDb);
                            throw exBsnDb;
                        }
                        finally
                        {
                            bsnDb.Close();
                        }
                    }
                }
                catch (Exception exCurrentDb)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exCurrentDb);
                    throw exCurrentDb;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's count for the resolved ids.
            return result;
        }
        #endregion
    }
}
