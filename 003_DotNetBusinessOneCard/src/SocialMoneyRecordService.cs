/*
 * Exposes the SocialMoneyRecord operations declared by the two service contracts and implements
 * each one against two databases. Every method opens a user-center helper first and nests a
 * business-database helper inside it. Data work goes through a SocialMoneyRecordManager built on
 * the business helper, or through DbLogic for paging. Audit entries and exception records go
 * through the user-center helper. Most methods bracket their work with
 * BaseBusinessLogic.StartDebug/EndDebug and a LogUtil line. Multi-row writes run inside a
 * business-database transaction, and the ticket-sale Add also updates a tbticketsaleEntity in the
 * same transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using System.Linq;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务实现
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class SocialMoneyRecordService : MarshalByRefObject, ISocialMoneyRecordService, ISocialMoneyRecordServiceAuto
    {
        #region 构造函数

        /// <summary>
        /// Service label that the methods below pass to BaseLogManager.Instance.Add and embed in
        /// their LogUtil text, so audit entries from this class can be grouped under one name.
        /// </summary>
        private String serviceName = "SocialMoneyRecord";
        /// <summary>
        /// Read once from BaseSystemInfo when the instance is constructed; a later reassignment of
        /// BaseSystemInfo.UserCenterDbConnection does not reach an existing instance. This
        /// connection receives the audit entries and exception records, never SocialMoneyRecord
        /// rows.
        /// </summary>
        private readonly String UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the database that holds the SocialMoneyRecord table and, in the
        /// ticket-sale Add, the ticket-sale table; captured once per instance like the user-center
        /// string.
        /// </summary>
        private readonly String BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 查询方法

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns an int start marker that must be handed back to EndDebug at the
            // end of the method. When an exception escapes, EndDebug is never reached, so only
            // successful calls close their debug bracket.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Runs before any connection is opened, so a null userInfo (RealName access) or a null
            // values array (string.Join throws ArgumentNullException) fails here without touching
            // either database. Each value is joined with commas, e.g. {"a","b"} logs "in (a,b)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01" +
                "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder only: on success it is replaced by the manager's table, and on failure
            // the method throws, so this empty table is never what the caller receives.
            DataTable dataTable = new DataTable(SocialMoneyRecordEntity.TableName);
            // The user-center helper is created first and disposed last. Nesting the business
            // helper inside it keeps the user-center connection open while business failures are
            // logged through it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // If opening the user-center connection fails, the business helper is never
                    // created and control goes straight to the outer catch.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Read operations write their audit entry before the query runs, so a request
                    // is recorded even when the business query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the audit entry is written; a failure here still
                            // passes through both catches.
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager per call, bound to this call's business helper and
                            // user; no manager or connection is kept between calls.
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Rows whose fieldName column matches any of the values, ordered by
                            // the sort-code column. The sort order here is fixed and cannot be
                            // chosen by the caller.
                            dataTable = manager.GetDataTable(fieldName, values, SocialMoneyRecordEntity.FieldSortCode);
                            // Forces the entity's table name onto whatever the manager returned; a
                            // DataTable needs a non-empty TableName to be serialized, which
                            // matters for a table sent back through a service contract. A null
                            // result from the manager would throw here.
                            dataTable.TableName = SocialMoneyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Records the failure through the still-open user-center helper, then
                            // rethrows. The rethrown exception is caught again by the outer catch,
                            // so one failure inside this block yields two exception records.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw;
                            // the using block then disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, as well as exceptions rethrown by the inner catch, logs them
                    // and rethrows to the caller.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closing here happens after the inner finally has already closed the business
                    // connection, so the two connections are released innermost first.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when no exception escaped; the elapsed time is measured from the marker
            // taken at the start.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // On success this is the manager's table carrying the entity table name.
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列（“*”表示选择所有列）</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Same bracket and two-connection pattern as the array overload, but the filter comes
            // as raw SQL text instead of a column and value list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The where text, select list and sort are written to the log exactly as received;
            // null parts appear as empty text in the concatenation.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Only null or "" count as missing; a sort of " " is not empty and is passed through
            // unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                // Default ordering by the sort-code column, e.g. sort = null becomes FieldSortCode
                // before the query is built.
                sort = SocialMoneyRecordEntity.FieldSortCode;
            }
            // Placeholder that the manager's result replaces on success.
            DataTable dataTable = new DataTable(SocialMoneyRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the query, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, including
                            // null; how null is interpreted is left to the manager.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renames the returned table so its name is stable for serialization
                            // regardless of how the manager named it.
                            dataTable.TableName = SocialMoneyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again by the outer catch before reaching the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection on both the success and the failure
                            // path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Also handles failures of the user-center open and audit write, which occur
                    // before the business helper exists.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection stays open until after the business work and its
                    // logging have finished.
                    userCenterDbHelper.Close();
                }
            }
            // Not reached on the exception path.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列（“*”表示选择所有列）</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Overload taking the filter as a list of column/value pairs rather than SQL text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs for the log line; the
            // pairs themselves are passed on unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the SQL-text overload: an empty or null sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = SocialMoneyRecordEntity.FieldSortCode;
            }
            // Placeholder; replaced below or abandoned when an exception is thrown.
            DataTable dataTable = new DataTable(SocialMoneyRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry first, then the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The manager takes selectField before the pairs, the reverse of this
                            // method's own parameter order; swapping them here would send the
                            // pairs list into the select position.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            // Table name reset so that the returned table serializes under the
                            // entity name.
                            dataTable.TableName = SocialMoneyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // First of two exception records for a failure in the query.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed before the outer handlers run.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and rethrows anything not already handled, including rethrows from the
                    // inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Last connection released.
                    userCenterDbHelper.Close();
                }
            }
            // Closes the debug bracket only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列（“*”表示选择所有列）</param>
        /// <param name="whereSql">自定义查询条件</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the two GetDataTable overloads above, no default sort is applied here; sort
            // is passed through exactly as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The page number is logged, but the page size is not part of this log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Placeholder table; the paging call below supplies the real one.
            DataTable dataTable = new DataTable(SocialMoneyRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the page query runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging bypasses the manager and calls DbLogic directly with the
                            // entity table name and Id column. This call is the only place the out
                            // parameter recordCount is assigned; the compiler accepts that because
                            // every path reaching the return passes through it, while exception
                            // paths leave the method by throwing.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, SocialMoneyRecordEntity.TableName, SocialMoneyRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The paging result is renamed to the entity table name, like the
                            // other table-returning methods.
                            dataTable.TableName = SocialMoneyRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Failures of the paging query are logged here and again by the outer
                            // catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection opened for the page query.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches open or audit failures and inner rethrows alike.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection released last.
                    userCenterDbHelper.Close();
                }
            }
            // Timing recorded only for completed page requests.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键值</param>
        /// <returns>SocialMoneyRecordEntity</returns>
        public SocialMoneyRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Start of the single-entity read by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The Id is logged as text; a null id appears as empty text here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager returns; whatever the manager returns for a missing Id,
            // including null, is passed straight back.
            SocialMoneyRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The key lookup is delegated entirely to the manager; this method
                            // adds connections, logging and error handling around it.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Lookup failures are logged twice, here and in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer handler for open and audit failures and for inner rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the audit connection after the business work.
                    userCenterDbHelper.Close();
                }
            }
            // Success-only debug end.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>SocialMoneyRecordEntity</returns>
        public SocialMoneyRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same pattern as GetEntity, but the record is located by its Code column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The code value is written to the log line as received.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Null until the manager supplies the entity.
            SocialMoneyRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit label for a by-code entity read, written before the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Which entity comes back when several rows share a code, or none
                            // matches, is decided by the manager.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then again by the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection always closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles earlier failures and inner rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed last.
                    userCenterDbHelper.Close();
                }
            }
            // Debug end on success only.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 取ID
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体ID</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value; definite assignment holds because the only path reaching
            // the return goes through the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry recorded before the lookup is attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Wraps the code as a single Code = value condition and asks for the
                            // Id column, reusing the manager's generic single-condition lookup
                            // instead of a dedicated method.
                            result = manager.GetProperty(new KeyValuePair<string, object>(SocialMoneyRecordEntity.FieldCode, code), SocialMoneyRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // A failed lookup is logged twice before reaching the caller.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed regardless of outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and rethrows failures from any earlier step.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Releases the user-center connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The Id string exactly as the manager returned it.
            return result;
        }

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to the record's name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only by the manager call; no default value is returned.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the name lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode, with FieldName as the
                            // column to read.
                            result = manager.GetProperty(new KeyValuePair<string, object>(SocialMoneyRecordEntity.FieldCode, code), SocialMoneyRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Inner failure logged, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second exception record for inner failures, first for open or audit
                    // failures.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed after business work.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The name as returned by the manager.
            return result;
        }

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>实体名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves a primary key to the record's name column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Definitely assigned only through the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The Id becomes an Id = value condition so the generic
                            // single-condition lookup can read FieldName.
                            result = manager.GetProperty(new KeyValuePair<string, object>(SocialMoneyRecordEntity.FieldId, Id), SocialMoneyRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again in the outer handler.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers all failures not already logged by the inner catch, and re-logs those
                    // that were.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed last.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The name value from the manager.
            return result;
        }

        /// <summary>
        /// 根据ID取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads one arbitrary column of the row with the given Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the Id and the requested column name are recorded in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Filled only by the manager call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The Id is wrapped as an Id = value pair so this overload shares the
                            // manager's condition-based GetProperty; targetField is passed
                            // unchecked.
                            result = manager.GetProperty(new KeyValuePair<string, object>(SocialMoneyRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then handed to the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging and rethrow.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Releases the user-center connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Column value as text.
            return result;
        }

        /// <summary>
        /// 根据条件取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Same read as the Id overload, with the caller supplying the condition pair directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a pair with a null
            // Value throws a NullReferenceException here and nothing reaches either database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            // Assigned only by the manager call.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The caller's pair is passed through unchanged as the single
                            // condition.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Inner failures recorded twice in total.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles open and audit failures as well as inner rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection released.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Value of targetField for the matched condition.
            return result;
        }

        /// <summary>
        /// 根据条件取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Variant taking several condition pairs; how the pairs are combined is up to the
            // manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The condition list is rendered for the log by ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            // Filled by the manager call below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry recorded before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Pairs and target column go to the manager unchanged.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the user-center connection.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Value read for the conditions.
            return result;
        }

        /// <summary>
        /// 根据ID设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Writes the given column/value pairs onto the row with this Id, without a
            // transaction, as a single manager update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the Id and the pairs to write are logged before any change is made.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Stays 0 unless the manager's update returns a count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written yet; for writes it is
                    // added after the change succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Built before the write, so whatever it reads from the row reflects
                            // the values as they stood before this update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Returns the manager's affected-row count for the Id.
                            result = manager.SetProperty(id, parameters);
                            // Written only after the update returned, so a failed update leaves no
                            // audit entry, only exception records; the entry carries the change
                            // description built above.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer handler.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging for open failures and inner rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closes the audit connection after the update and its entry.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Affected-row count from the single update.
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row found by one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition and the new values are rendered into the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Zero unless the update below reports rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet; it follows the update.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Resolves the condition to a single Id first, then updates by that
                            // Id, so only the row whose Id comes back is changed even if the
                            // condition matches several rows.
                            string id = manager.GetProperty(whereParameter, SocialMoneyRecordEntity.FieldId);
                            // Change description computed before the write, against the resolved
                            // Id.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The update targets whatever Id string the lookup returned.
                            result = manager.SetProperty(id, parameters);
                            // The audit entry names the resolved Id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged and passed outward.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging and rethrow.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed last.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the single update.
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching a list of condition pairs, one row at a time.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Conditions and new values are logged before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Accumulates the affected counts of the per-Id updates.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet; one is written per updated Id inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // All matching Ids are fetched first; the loop then works from this
                            // fixed list, so rows changed by the updates are not looked up again.
                            string[] ids = manager.GetProperties(whereParameters, SocialMoneyRecordEntity.FieldId);
                            // No transaction is begun in this overload, unlike SetProperty04 and
                            // 05, so updates completed before a failure in a later iteration are
                            // not rolled back by this method.
                            foreach (string id in ids)
                            {
                                // Change description for this Id, built before its update.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts add up, e.g. three Ids each updating one row give a
                                // result of 3; an empty Id list leaves it at 0.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry per updated Id, each written right after its
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure mid-loop is logged here and again outside.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of the per-Id counts.
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">值</param>
        /// <param name="parameter">属性参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates every row whose named column matches any of the given values with a single
            // column/value pair, inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join on the object array throws ArgumentNullException for a null values
            // array, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Audit entries for this method are written inside the loop, not here.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update run in it. Audit entries go through the separate user-center
                            // helper, so a rollback does not remove audit entries already written
                            // for earlier Ids.
                            businessDbHelper.BeginTransaction();
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Ids of rows whose name column equals any value in values.
                            string[] ids = manager.GetProperties(name, values, SocialMoneyRecordEntity.FieldId);
                            // Iterates the Id list resolved above.
                            foreach (string id in ids)
                            {
                                // Change description built per Id before its write, using the
                                // single-pair GetUpdateLog overload.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Single-pair write; counts accumulate across Ids.
                                result += manager.SetProperty(id, parameter);
                                // Audit entry per Id, written right after its update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed only after every Id has been updated, so the changes
                            // become visible together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made so far in this call before logging and
                            // rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows affected across all Ids.
            return result;
        }

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like the previous overload but with several column/value pairs per row, and with a
            // shortcut when the column is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null values array throws inside string.Join here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Audit entries for this method are written inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers the Id resolution and all updates.
                            businessDbHelper.BeginTransaction();
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // If name is "id" in any letter case ("Id", "ID"), the values are used
                            // directly as Ids with no lookup, e.g. values {5, "7", null} become
                            // {"5", "7", null}. Any other column name is resolved to Ids through
                            // the table. A null name throws a NullReferenceException at ToLower.
                            // Ids taken directly are not checked against the table first.
                            if (name.ToLower() != "id") ids = manager.GetProperties(name, values, SocialMoneyRecordEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Loops over either the converted values or the looked-up Ids.
                            foreach (string id in ids)
                            {
                                // Multi-pair change description, computed before the write.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Applies all pairs to this Id and adds the count.
                                result += manager.SetProperty(id, parameters);
                                // Audit entry per Id after its update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // All updates become visible together at commit.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update of this call; audit entries already written stay
                            // in place.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of affected rows.
            return result;
        }

        /// <summary>
        /// 根据ID数组设置批量属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">源数据ID数组</param>
        /// <param name="updateField">目标参数数组</param>
        /// <param name="updateValues">目标参数数组</param>
        /// <returns>影响记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Updates one column to a different value per Id, pairing ids[i] with updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null ids or updateValues array makes string.Join throw here, before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据：" +
                " 条件（ ids  in (" + string.Join(",", ids) + "），" +
                "对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Running total of affected rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, a start entry is written before any change,
                    // in addition to the per-Id entries below.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The arrays must have equal length, e.g. three Ids with two values is
                            // rejected before any update runs. This check happens before the
                            // transaction is begun.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception is created here so it can be logged explicitly
                                // before being thrown.
                                Exception exp = new Exception("源键值数组与更新键值数组数量不符");
                                // Logged once here; the inner and outer catches then log the same
                                // exception again.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exp);
                                throw exp;
                            }
                            // Every per-Id update below runs in this one transaction.
                            businessDbHelper.BeginTransaction();
                            // Index kept in step with the foreach, so the Nth Id receives the Nth
                            // value.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Change description for this Id's single column, built before the
                                // write.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // e.g. ids {"a","b"}, updateField "Status" and updateValues
                                // {"1","0"} set Status to "1" on a and to "0" on b.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit entry per Id, after its update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances to the value paired with the next Id.
                                i++;
                            }
                            // Commits all paired updates together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the paired updates made so far in this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total of the per-Id counts.
            return result;
        }

        /// <summary>
        /// 根据编号数组设置批量属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">目标参数数组</param>
        /// <param name="updateValues">目标参数数组</param>
        /// <returns>影响记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Paired update keyed by code instead of Id: codes[i] receives updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Null arrays make string.Join throw here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据：" +
                " 条件（ code  in (" + string.Join(",", codes) + "），" +
                "对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            // Running total from the per-code updates.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start audit entry; entries are written per code in the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The transaction is begun after the manager is created and covers all
                            // per-code updates.
                            businessDbHelper.BeginTransaction();
                            // Index kept in step with the foreach over codes.
                            int i = 0;
                            // There is no length comparison in this method: if updateValues is
                            // shorter than codes, indexing throws IndexOutOfRangeException and
                            // everything is rolled back, and surplus values beyond the code count
                            // are ignored.
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition-pair overload directly with Code =
                                // code as the condition, so no Id lookup or before-update
                                // description is produced.
                                result += manager.SetProperty(new KeyValuePair<string, object>(SocialMoneyRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, column and new value rather
                                // than a GetUpdateLog description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the value paired with the next code.
                                i++;
                            }
                            // All per-code updates committed together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the updates made so far in this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Sum of counts reported by the per-code updates.
            return result;
        }

        /// <summary>
        /// 根据条件取属性值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads one column from every row whose fieldName column matches any of the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null values array makes string.Join throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Filled by the manager call.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Returns the targetField values as strings; the matching and ordering
                            // rules are the manager's.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Array of column values.
            return result;
        }

        /// <summary>
        /// 根据条件取属性值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Reads one column from every row matching a list of condition pairs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Conditions are rendered into the log line before the read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            // Assigned by the manager call.
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Same manager call that SetProperty03 uses to collect Ids, here with
                            // a caller-chosen target column.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged and passed on.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The collected column values.
            return result;
        }

        #endregion

        #region 更改方法

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">SocialMoneyRecordEntity</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>主键值</returns>
        public string Add(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and returns its primary key together with a
            // status code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged; the entity's values are not written to the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Empty string until the insert returns the new key.
            string result = string.Empty;
            // The out parameter statusCode gets a value up front; statusMessage is assigned only
            // after a successful insert, which the compiler accepts because failure paths throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry before the insert; it is written afterwards with the new Id.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // AddEntity returns the new record's primary key as a string.
                            result = manager.AddEntity(entity);
                            // The OKAdd enum member's name becomes the status code string.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager maps the status code to its message text.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Audit entry written only after a successful insert, carrying the new
                            // Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Insert failure logged here and again outside.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Primary key of the inserted record.
            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">SocialMoneyRecordEntity</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响记录数</returns>
        public int Update(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity from its field values, without a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // Zero unless UpdateEntity reports rows.
            int result = 0;
            // statusCode set early; statusMessage is only assigned on success, with failure paths
            // throwing.
            statusCode = string.Empty;
            // Holds the change description so it can be included in the audit entry after the
            // write.
            string update = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry comes after the update.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Change description built from the entity before the write, so it is
                            // based on the stored row before this update.
                            update = manager.GetUpdateLog(entity);
                            // Affected-row count from the manager's update.
                            result = manager.UpdateEntity(entity);
                            // OKUpdate is reported even when the update touched zero rows, since
                            // no check on result is made.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text looked up from the status code.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry names the entity's Id and includes the description
                            // built above.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + update);
                        }
                        catch (Exception ex)
                        {
                            // Logged here, then in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging and rethrow.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Affected-row count.
            return result;
        }

        /// <summary>
        /// 更改标识列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键值</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one record by Id through the manager's SetDeleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The Id is logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Zero unless the manager reports rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the property writes, the audit entry for this operation is written
                    // before the change, so it exists even when marking fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The second argument is false here, as in the list and array
                            // overloads below; the single-pair overload takes none.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then passed outward.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the manager.
            return result;
        }

        /// <summary>
        /// 更改标识列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks rows matched by one condition pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A pair whose Value is null throws a NullReferenceException at ToString before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // Stays zero unless rows are reported.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the change, with the condition as text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The pair is passed unchanged to the manager's single-pair
                            // SetDeleted.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Inner failure logged, then rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the manager.
            return result;
        }

        /// <summary>
        /// 更改标识列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks rows matched by a list of condition pairs, without a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Conditions rendered into the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Zero until the manager reports.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry with the conditions, written before the change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Conditions passed unchanged with false as the second argument.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // Logged here and again outside.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the manager.
            return result;
        }

        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks records by code instead of Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Code logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Zero unless rows are reported.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet; this method writes it after the change, unlike the other
                    // SetDeleted overloads.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Reuses the single-pair overload with Code = code as the condition,
                            // so no Id lookup happens first.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(SocialMoneyRecordEntity.FieldCode, code));
                            // Audit entry recorded only once the change has returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Failure logged twice in total.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the manager.
            return result;
        }

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">SocialMoneyRecordEntity数组</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>首条记录主键值</returns>
        public string BatchAdd(BaseUserInfo userInfo, SocialMoneyRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts several entities in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged; neither the count nor the contents are recorded
            // here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Stays empty if entities is an empty array.
            string result = string.Empty;
            // statusCode set early; statusMessage set after the loop succeeds.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Audit entries are written per inserted entity inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction covers every insert, so a failure on any entity
                            // undoes all inserts of this call.
                            businessDbHelper.BeginTransaction();
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Entities are inserted in array order.
                            foreach (SocialMoneyRecordEntity entity in entities)
                            {
                                // Overwritten on each iteration, so the returned key is that of
                                // the last inserted entity, e.g. three entities return the third
                                // one's key.
                                result = manager.AddEntity(entity);
                                // Audit entry per inserted Id; these are not undone if a later
                                // insert rolls the transaction back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set only after every insert succeeded; an empty array still yields
                            // OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for the status code.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all inserts together; an empty array commits an empty
                            // transaction.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert made so far in this call.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The last inserted key, or empty for no entities.
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">SocialMoneyRecordEntity数据</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, SocialMoneyRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates several entities in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Accumulates the affected counts of the per-entity updates.
            int result = 0;
            // statusCode set early; statusMessage set after all updates succeed.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Audit entries are written per entity inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All updates of this call commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // Entities are updated in array order.
                            foreach (SocialMoneyRecordEntity entity in entities)
                            {
                                // Description built before this entity's write, based on its
                                // stored row.
                                string update = manager.GetUpdateLog(entity);
                                // e.g. two entities each updating one row give a result of 2; an
                                // empty array gives 0.
                                result += manager.UpdateEntity(entity);
                                // One audit entry per entity, with its Id and change description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + update);
                            }
                            // Reported only once every update has returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for the status code.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all updates together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made so far; audit entries already written
                            // remain.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Total rows affected.
            return result;
        }

        /// <summary>
        /// 根据主键ID数组批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键ID数组</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks several records by Id in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null ids array makes string.Join throw here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            // Zero unless the manager reports rows.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A single audit entry listing every Id, written before the change.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is created and wraps the
                            // one array call below.
                            businessDbHelper.BeginTransaction();
                            // The whole Id array goes to the manager in one call, with false as
                            // the second argument.
                            result = manager.SetDeleted(ids, false);
                            // Committed right after the manager returns.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back whatever the manager changed.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception logging.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the manager.
            return result;
        }

        /// <summary>
        /// 根据唯一编号数组批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响记录数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Marks records by code: the codes are first resolved to Ids, then handled like
            // BatchSetDelete.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null codes array makes string.Join throw before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            // Zero unless the manager reports rows.
            var result = 0;
            // Declared before the connections; it is used by the audit entry after commit.
            string[] ids = null;
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet; it is written after the commit with the resolved Ids.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection opened before the code lookup.
                            businessDbHelper.Open(BusinessDbConnection);
                            SocialMoneyRecordManager manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The lookup runs before the transaction starts; codes with no
                            // matching row contribute no Id, e.g. codes {"A","B"} where only A
                            // exists yield one Id.
                            ids = manager.GetProperties(SocialMoneyRecordEntity.FieldCode, codes, SocialMoneyRecordEntity.FieldId);
                            // The transaction covers only the marking step.
                            businessDbHelper.BeginTransaction();
                            // Resolved Ids passed to the manager's array overload with false.
                            result = manager.SetDeleted(ids, false);
                            // Committed before the audit entry is written.
                            businessDbHelper.CommitTransaction();
                            // The audit entry lists the resolved Ids, not the codes that were
                            // supplied.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the marking if any step after the lookup failed.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer exception record.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Audit connection closed.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Count from the manager.
            return result;
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">SocialMoneyRecordEntity</param>
        /// <param name="tbticketsaleEntity">车票销售</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>主键值</returns>
        public string Add(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage)
        {
            // This operation writes no debug timing, log line or audit entry, and its catches
            // rethrow without BaseExceptionManager records.
            var result = string.Empty;
            // statusCode set early; statusMessage is assigned only on success, with failure paths
            // throwing.
            statusCode = string.Empty;
            using (var userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened even though this method does not write
                    // through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A single transaction covers both the money-record insert and the
                            // ticket-sale update, so they commit or roll back together.
                            businessDbHelper.BeginTransaction();
                            // The manager is built on the helper holding the open transaction.
                            var manager = new SocialMoneyRecordManager(businessDbHelper, userInfo);
                            // The insert comes first because its returned key is needed by the
                            // ticket-sale record.
                            result = manager.AddEntity(entity);

                            // Built on the same businessDbHelper, so its update runs through the
                            // helper that holds the open transaction.
                            var ticketSaleManager = new tbticketsaleManager(businessDbHelper, userInfo);
                            // Changes the caller's ticket-sale entity in place: DepositOperateid
                            // now holds the new money-record key, e.g. a returned key "42" is
                            // written into the entity before it is saved.
                            tbticketsaleEntity.DepositOperateid = result;
                            // The return value of this update is not checked, so an update
                            // affecting no rows still lets the insert commit.
                            ticketSaleManager.Update(tbticketsaleEntity);

                            // Status set only after both writes have returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for OKAdd, looked up through the money-record manager.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits the insert and the ticket-sale update together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back both writes, then rethrows without logging.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed after commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are passed to the caller without being recorded.
                    throw ex;
                }
                finally
                {
                    // User-center connection closed.
                    userCenterDbHelper.Close();
                }
            }
            // Primary key of the newly inserted money record, the same value stored in
            // DepositOperateid.
            return result;
        }
        #endregion
    }
}
