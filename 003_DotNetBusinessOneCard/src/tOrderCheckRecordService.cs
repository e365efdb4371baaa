/*
 * Serves tOrderCheckRecord rows over WCF: each public method reads, updates, adds or marks records
 * as deleted through a tOrderCheckRecordManager, or through DbLogic for paging, bound to a
 * business database connection. Every call takes the same path: StartDebug, a text line via
 * LogUtil, then a user-center connection opened for audit entries (BaseLogManager) and exception
 * records (BaseExceptionManager), then a nested business connection that does the real work, and
 * finally EndDebug. The two connections are separate helpers, so audit rows are written outside
 * any transaction the business connection begins. Both connections are closed in finally blocks.
 * Any exception is recorded on the user-center connection and rethrown, and the ServiceBehavior
 * attribute lets its details reach WCF clients in the fault.
 */
#region
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Data;
#endregion

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tOrderCheckRecord
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tOrderCheckRecordService : MarshalByRefObject, ItOrderCheckRecordService, ItOrderCheckRecordServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private string serviceName = "tOrderCheckRecord";
        
        /// <summary>
        /// 用户中心数据库连接串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

		/// <summary>
        /// 业务数据库连接串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;



        /// <summary>
        /// 取数据表01
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Each method first writes a plain text log line. That line reads userInfo.RealName,
            // so a null userInfo throws NullReferenceException before any connection is opened.
            // String.Join throws ArgumentNullException if values is null. For fieldName Code and
            // values {"A","B"}, the condition part of the line reads Code in (A,B).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");

            // Pre-built with the entity table name so the variable is never unassigned. On success
            // it is replaced by the table the manager returns.
            DataTable result = new DataTable(tOrderCheckRecordEntity.TableName);

            // The user-center helper comes from the factory keyed by UserCenterDbType and is
            // disposed by the using block. It serves only the audit and exception logging, never
            // the record query itself.
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This connection is opened before the business connection, so a failure while
                    // opening or querying the business database can still be recorded by
                    // LogException on it.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // The audit entry was written just above, before any business work, so a read
                    // is recorded even when the query below fails.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A failure here falls into the inner catch, which can log it because
                            // the user-center connection is already open.
                            dbHelper.Open(BusinessDbConnection);

                            // The manager is created per call on this call's business helper and
                            // the caller's user info. Nothing is kept between calls.
                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // The order is fixed to FieldSortCode; this overload gives the caller
                            // no choice of sort. The manager receives the field name, the value
                            // array and that order.
                            result = manager.GetDataTable(fieldName, values, tOrderCheckRecordEntity.FieldSortCode);
                            // Reassigning the name makes the returned table always carry
                            // tOrderCheckRecordEntity.TableName, whatever name the manager gave
                            // it.
                            result.TableName = tOrderCheckRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is closed
                            // before an exception moves on to the outer catch. The using block
                            // then disposes the helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closed after the business helper, because the inner catch still needs this
                    // connection to record its exception.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // EndDebug is skipped when an exception propagates, so only successful calls pair the
            // StartDebug timing with an EndDebug.
            return result;
        }

        /// <summary>
        /// 取数据表02
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort may all be null here. They are concatenated into the
            // text line as given, and a null shows as an empty piece.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // The text line above was written before this default, so it shows the caller's empty
            // sort rather than FieldSortCode. From here on the manager always receives a non-empty
            // order value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tOrderCheckRecordEntity.FieldSortCode;
            }
            // Replaced on success by the manager's table, as in overload 01.
            DataTable result = new DataTable(tOrderCheckRecordEntity.TableName);

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As in every method here, the user-center connection opens first, so the
                    // audit entry and any exception record have somewhere to go.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the inner try, so a connection failure is logged on
                            // the user-center database before it is rethrown.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // whereSql is handed to the manager as a ready-made condition string.
                            // Overload 03 passes name–value pairs instead.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            // Keeps the returned table name equal to the entity table name,
                            // whatever the manager produced.
                            result.TableName = tOrderCheckRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // The user-center connection is closed last, after every log write for this
                    // call.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The table returned may have no rows; an empty result is not treated as an error.
            return result;
        }

        /// <summary>
        /// 取数据表03
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the pair list only for the text line. The
            // list object itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as overload 02. The text line already written shows the caller's
            // original, possibly empty, sort.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tOrderCheckRecordEntity.FieldSortCode;
            }
            // Replaced on success by the manager's result.
            DataTable result = new DataTable(tOrderCheckRecordEntity.TableName);

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit entry, which is written right after it and before
                    // the business query.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Failures here are handled by the inner catch and recorded through
                            // the user-center connection.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // The argument order differs from this service method: selectField
                            // comes first, then the condition pairs, then the sort.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            // Forces the table name, as in the other GetDataTable overloads.
                            result.TableName = tOrderCheckRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection on every path out of the inner try.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the table with its name set to the entity table name.
            return result;
        }

        /// <summary>
        /// 取分页数据表01
        /// 用于Web查询分页查询DataTable
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only pageIndex is written to the text line; pageSize and group are not, so those two
            // do not appear when matching this line to a request.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Replaced by the table DbLogic returns.
            DataTable result = new DataTable(tOrderCheckRecordEntity.TableName);

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry written after this is the only database record of the page
                    // request.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is needed for this read.
                            dbHelper.Open(BusinessDbConnection);

                            // Paging bypasses the manager and calls DbLogic directly, passing the
                            // table name and FieldId together with the caller's sort, page and
                            // filter values. DbLogic fills recordCount. Unlike the non-paged
                            // overloads, an empty sort is passed through unchanged and is not
                            // replaced by FieldSortCode.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tOrderCheckRecordEntity.TableName, tOrderCheckRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Sets the table name, as in every other table-returning method here.
                            result.TableName = tOrderCheckRecordEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after paging, whether or not it
                            // succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection last.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // recordCount was assigned by the DbLogic call. Every path that reaches this return
            // has passed through that call.
            return result;
        }

        /// <summary>
        /// 取得tOrderCheckRecord实体 
        /// </summary>
        /// <param name="id">实体Id。</param>
        /// <returns>tOrderCheckRecord实体。</returns>
        public tOrderCheckRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id goes into the text line exactly as passed, including an empty or null id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);

            // Starts as null and is replaced by what manager.GetEntity returns. For an id with no
            // row, the caller gets whatever the manager returns for a miss.
            tOrderCheckRecordEntity result = null;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The access is logged before the lookup, so a failed lookup is still
                    // recorded.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the inner try so that its failure is logged like any
                            // query failure.
                            dbHelper.Open(BusinessDbConnection);
                            
                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Only the id is passed on. The manager decides how the entity is read
                            // and built.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection whether or not GetEntity threw.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // May return null if the manager found nothing. Callers must check before using the
            // entity.
            return result;
        }

        /// <summary>
        /// 根据Code获取实体
        /// </summary>
        public tOrderCheckRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text line names the method GetEntityByCode, but the audit entry below uses a
            // different label. Searching the logs for this call must cover both strings.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);

            // Stays null unless the manager returns an entity for the code.
            tOrderCheckRecordEntity result = null;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit entry and before the business work, as in the other
                    // reads.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // A failure to open is recorded on the user-center connection and
                            // rethrown.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // The code is passed as given. If several rows share it, the manager
                            // decides which single entity comes back.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection on both success and failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // The user-center connection closes after all logging for this call.
                    dbHelperCenter.Close();
                }
            }

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the entity found by code, or the manager's result for a miss.
            return result;
        }

        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The code is written into the text line before any lookup is done.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");

            // Declared without a value. Every path either assigns it from the manager or throws,
            // which satisfies C# definite assignment.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit label used here differs from the method name in the text line.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the single lookup below.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // The lookup condition is Code equal to code, and the column read back
                            // is FieldId. Only one string comes back, so if several rows share a
                            // code the manager decides which id is returned.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldCode, code), tOrderCheckRecordEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the lookup.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection after any exception has been recorded.
                    dbHelperCenter.Close();
                }
            }

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the id string as the manager produced it.
            return result;
        }

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text line records the code and the column being read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");

            // Assigned from the manager or left behind by an exception, as in GetIdByCode.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit label used here is the same one GetNameById uses. Audit entries of
                    // the two methods are told apart only by the method info passed alongside.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened inside the inner try, so failures are logged.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Same shape as GetIdByCode, but the column read back is FieldName
                            // instead of FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldCode, code), tOrderCheckRecordEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection on all paths.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection on all paths.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the name string as the manager produced it.
            return result;
        }

        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The parameter is spelt Id here, unlike the lower-case id of GetProperty01. Both are
            // used the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");

            // Assigned only by the manager call below.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the audit entry and exception records.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // FieldId is the key and FieldName the column read. This is
                            // GetProperty01 with the target column fixed.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldId, Id), tOrderCheckRecordEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection last.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the name for that id as the manager reports it.
            return result;
        }

        /// <summary>
        /// 获取属性01
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the id and the requested column name go into the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Assigned from the manager or never used because an exception left the method.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection first so the audit entry below can be
                    // written.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the read.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // targetField is passed to the manager as given. The only fixed part
                            // of the lookup is the FieldId condition.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the read.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection after the read.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the single column value read by id.
            return result;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() is called for the text line, so a pair with a null Value
            // throws NullReferenceException here, before any connection is opened or any exception
            // is recorded in the database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Assigned by the manager call below.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the audit entry, as in the other reads.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // The caller's pair becomes the lookup condition as it stands.
                            // GetProperty01 is this call with the key fixed to FieldId.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the lookup.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection after the lookup.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the value of targetField for the row matched by the pair.
            return result;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString is used only to render the condition list for the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Assigned from the manager.
            string result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the audit entry written next.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // All the pairs are passed to the manager together. This returns one
                            // value, while GetProperties02 returns every match.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the single value the manager read.
            return result;
        }

        /// <summary>
        /// 设置属性01
        /// 根据id设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id and the rendered update pairs are written to the text line before anything is
            // changed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Holds the count reported by manager.SetProperty. It stays 0 only if no success path
            // runs, and then the method throws anyway.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the reads, no audit entry is written at this point. The write methods
                    // log after the change succeeds and attach the change text.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun, so this single update stands on its own.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // Built before SetProperty, while the row still holds its old values.
                            // Calling it after the update would hand it the changed row instead.
                            string strUpdateLog = manager.GetUpdateLog(id, parameters);
                            // Applies all the pairs to the row with this id and returns the count
                            // reported by the manager.
                            result = manager.SetProperty(id, parameters);

                            // 2.写入访问日志（例如：查询、更新，删除等日志）；
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + strUpdateLog);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the update succeeded.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection after the audit or exception entry.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the single id.
            return result;
        }

        /// <summary>
        /// 设置属性02
        /// 根据条件更新
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called both for the single condition pair and for
            // the update list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Count reported for the one id that is updated.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet. It is written after the update with the resolved id.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection. No transaction is begun for this
                            // overload.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // The condition is first turned into one id through GetProperty. Only
                            // that id is updated, even if more rows match whereParameter.
                            string id = manager.GetProperty(whereParameter, tOrderCheckRecordEntity.FieldId);
                            // Change text for that id, built while the row is still unchanged.
                            string strUpdateLog = manager.GetUpdateLog(id, parameters);
                            // Updates the resolved id with every pair in parameters.
                            result = manager.SetProperty(id, parameters);

                            // 2.写入访问日志（例如：查询、更新，删除等日志）；
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + strUpdateLog);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the update or failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection last.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count reported for the resolved id.
            return result;
        }

        /// <summary>
        /// 设置属性03
        /// 用于Web操作
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition list and the update list are rendered into the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Accumulates per-row counts in the loop below.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection that receives one audit entry per updated
                    // row.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun here, unlike overloads 04 and 05. If the
                            // third of five updates throws, this method does not roll back the
                            // first two.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Every matching id is found first, then the rows are updated one at a
                            // time, so each gets its own change text and audit entry.
                            string[] ids = manager.GetProperties(whereParameters, tOrderCheckRecordEntity.FieldId);
                            // With no matching ids the loop does nothing and the method returns 0.
                            foreach (string id in ids)
                            {
                                // Built per id before that row is changed.
                                string strUpdateLog = manager.GetUpdateLog(id, parameters);
                                // Adds up the per-row counts: for three matching ids each
                                // reporting 1, the method returns 3.
                                result += manager.SetProperty(id, parameters);
                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the loop ends or throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection after all per-row audit entries.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count over every matched row.
            return result;
        }

        /// <summary>
        /// 设置属性04
        /// 用于Web操作
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // String.Join over object[] calls ToString on each value. A null values array throws
            // ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Sum of per-row counts.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the per-row audit entries.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins right after opening, before the id lookup, so
                            // the lookup and all the updates share it.
                            dbHelper.BeginTransaction();

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Rows whose name column holds any of the values are matched, and
                            // their ids are read back.
                            string[] ids = manager.GetProperties(name, values, tOrderCheckRecordEntity.FieldId);

                            // An empty id list skips the loop, commits an empty transaction and
                            // returns 0.
                            foreach (string id in ids)
                            {
                                // This overload changes a single column per row, so it uses the
                                // single-pair forms of GetUpdateLog and SetProperty.
                                string strUpdateLog = manager.GetUpdateLog(id, parameter);
                                // Adds this row's count to the total.
                                result += manager.SetProperty(id, parameter);
                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                            // Committed only after every row was updated. The audit entries were
                            // written on the user-center connection, which this transaction does
                            // not cover, so a rollback leaves them in place.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every row updated so far in this call before the exception is
                            // recorded and rethrown.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the total count, which is only kept if the commit succeeded.
            return result;
        }

        /// <summary>
        /// 设置属性05
        /// 用于Web操作
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Same text line as overload 04, but the update part renders a list of pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Sum of the per-row counts.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the per-row audit entries.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers the lookup and all the updates.
                            dbHelper.BeginTransaction();

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;

                            // ToLower makes the test case-insensitive, so Id, ID and id all take
                            // the else branch. A null name throws NullReferenceException here,
                            // inside the try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // For any other column, rows are matched by name against values,
                                // and their ids are read back.
                                ids = manager.GetProperties(name, values, tOrderCheckRecordEntity.FieldId);
                            }
                            else
                            {
                                // The values are taken as ids directly, without a lookup: values
                                // {5, "A7", null} become {"5", "A7", null}. A null entry is passed
                                // on to GetUpdateLog and SetProperty as it is.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            // Ids given directly are not checked against the table first. An id
                            // with no row simply goes to the manager.
                            foreach (string id in ids)
                            {
                                // Change text for this row, built before it is updated.
                                string strUpdateLog = manager.GetUpdateLog(id, parameters);
                                // Applies the whole parameter list to this id and adds the row's
                                // count.
                                result += manager.SetProperty(id, parameters);
                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);
                            }
                            // Commits all rows together. The audit entries were already written
                            // outside this transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back every update from this call before the exception is
                            // recorded.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count over all ids handled.
            return result;
        }

        /// <summary>
        /// 设置批量属性01
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for the text line, so a null ids or updateValues throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，" + "批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            // Sum of per-row counts.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This method writes a start entry right after opening, then one entry per
                    // updated row.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    // The start entry above is written before the length check, so it exists even
                    // when the call is refused.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is created before the length check, and no transaction
                            // exists yet.
                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match: ids {"a","b"} with updateValues {"1"} is refused here before
                            // any update.
                            if (ids.Length != updateValues.Length)
                            {
                                // The message text is what the client receives through the
                                // rethrow.
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // 5.异常日志；
                                BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                                // The exception is already recorded on the line above before it is
                                // thrown into the catch below.
                                throw exception;
                            }

                            // The transaction starts only after the length check has passed.
                            dbHelper.BeginTransaction();

                            // j walks updateValues in step with the foreach over ids.
                            int j = 0;
                            // Every id is updated in array order.
                            foreach (string id in ids)
                            {
                                // With ids {"a","b"}, updateValues {"1","2"} and updateField F,
                                // row a gets F = 1 and row b gets F = 2. The change text is built
                                // before each row changes.
                                string strUpdateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // Updates one column of one row and adds its count.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + strUpdateLog);

                                // Moves to the value that pairs with the next id.
                                j++;
                            }

                            // Commits every paired update together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back the rows updated so far when any update throws.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the total of per-row counts.
            return result;
        }

        /// <summary>
        /// 批量设置属性
        /// 根据Code设置
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // codes and updateValues are joined for the text line, so a null array throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，" + "批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");

            // Sum of the counts from each update by code.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No start entry is written here. Each code gets its own audit entry inside
                    // the loop.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the batch.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Begun before the loop, so every update by code shares one
                            // transaction.
                            dbHelper.BeginTransaction();

                            // Unlike SetBatchProperties, there is no length check. Extra
                            // updateValues beyond the number of codes are ignored. If updateValues
                            // is shorter, updateValues[j] throws IndexOutOfRangeException and the
                            // whole batch is rolled back.
                            int j = 0;
                            // Codes are handled in array order, each paired with updateValues at
                            // the same position.
                            foreach (string code in codes)
                            {
                                // The condition-pair overload of SetProperty updates by Code
                                // directly, without resolving an id first. No GetUpdateLog text is
                                // built; the audit entry records the code, the field and the new
                                // value instead.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[j]);

                                // Advances to the value for the next code.
                                j++;
                            }

                            // Commits all the updates by code together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes the updates of this batch when any step throws.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count from every code.
            return result;
        }

        /// <summary>
        /// 取多属性01
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text line shows the field, the joined values and the column to read. A null
            // values array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，" + "根据条件：" + fieldName + " in (" + String.Join(",", values) + ")" + "，获取列数组：" + targetField);

            // Assigned from the manager or abandoned by an exception.
            string[] result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the audit entry.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Returns one targetField value per matching row as an array.
                            // SetProperty04 and BatchSetDeleteByCodes use the same call to resolve
                            // ids.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the lookup.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection after the lookup.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // May be empty when nothing matches.
            return result;
        }

        /// <summary>
        /// 取多属性02
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The condition list is rendered only for the text line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，" + "条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned from the manager call below.
            string[] result;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the audit entry written next.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the lookup.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // This is the same lookup SetProperty03 uses to collect ids, here
                            // returning any column the caller names.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection on every path.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns every matching value, not just the first.
            return result;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        public string Add(BaseUserInfo userInfo, tOrderCheckRecordEntity entity,out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged. The entity's contents do not appear in the text
            // line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // result and statusCode get defaults, but statusMessage is assigned only on success.
            // That is allowed because every other path leaves by throwing.
            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry is written before the insert. It is written after the insert
                    // with the new id.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // No transaction is begun for a single insert.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // AddEntity's return value is taken as the new record's id. It is
                            // returned to the caller and written into the audit entry.
                            result = manager.AddEntity(entity);

                            // OKAdd is reported whenever AddEntity returns without throwing. The
                            // status does not depend on the returned id.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into the message the caller
                            // receives.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 2.写入访问日志（例如：查询、更新，删除等日志）；
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the insert.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the id from AddEntity, or the empty string default if that is what it gave.
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        public int Update(BaseUserInfo userInfo, tOrderCheckRecordEntity entity,out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged. The entity id appears later in the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            // Count reported by UpdateEntity.
            int result = 0;
            statusCode = string.Empty;

            // Declared outside the nested blocks, although it is only filled and used inside them.
            string strUpdateLog = string.Empty;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection. The audit entry comes after the update.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection. No transaction wraps this single
                            // update.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Built before UpdateEntity runs, while the stored row still has its
                            // old values.
                            strUpdateLog = manager.GetUpdateLog(entity);
                            // result is the count UpdateEntity reports for the entity.
                            result = manager.UpdateEntity(entity);

                            // OKUpdate is set on any return from UpdateEntity, even when the
                            // reported count is 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for OKUpdate as the manager defines it.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // 2.写入访问日志（例如：查询、更新，删除等日志）；
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + strUpdateLog);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the update.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the update count, which the caller can check against 0.
            return result;
        }

        /// <summary>
        /// 置删除状态 01
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The id is logged before the change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            // Count from manager.SetDeleted.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // As with the reads, the audit entry comes before the change, so it is
                    // recorded even if the call below fails.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection for the single call.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // Returns the count from manager.SetDeleted for this single id. No
                            // transaction is used.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection after the call.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }

        /// <summary>
        /// 置删除状态 02
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null Value here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            // Count from the manager.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The same condition text is written to the audit entry right after this.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // The condition pair is passed to the manager as it stands, without
                            // resolving ids first.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the condition.
            return result;
        }

        /// <summary>
        /// 置删除状态 03
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The condition list is rendered for the text line and again for the audit entry
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            // Count from the manager.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry is written before the change.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // All the pairs go to the manager in one call.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }

        /// <summary>
        /// 按Code置删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The code is logged before any change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            // Count from the manager.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike SetDeleted01 to 03, the audit entry is written only after the call
                    // succeeds.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection. No transaction is begun.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // Builds a Code condition and uses the pair overload of SetDeleted. No
                            // id lookup comes first.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldCode, code));
                            // 2.写入访问日志（例如：查询、更新，删除等日志）；
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count for the code.
            return result;
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tOrderCheckRecordEntity[] entities,out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged, not the number of entities.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            // statusMessage stays unassigned until success, as in Add.
            statusCode = string.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for one audit entry per added entity.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The whole batch shares one transaction.
                            dbHelper.BeginTransaction();

                            // Created after BeginTransaction on the same helper.
                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // An empty entities array adds nothing, keeps result as the empty
                            // string and still reports OKAdd. A null array throws
                            // NullReferenceException inside the try, and the transaction is rolled
                            // back.
                            foreach (tOrderCheckRecordEntity entity in entities)
                            {
                                // result is overwritten on each pass, so only the id of the last
                                // added entity is returned. For three entities the caller sees the
                                // third id.
                                result = manager.AddEntity(entity);
                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set before the commit. If CommitTransaction throws,
                            // the out values go nowhere because the exception leaves the method.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for OKAdd as the manager defines it.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entries from the loop are on the user-center connection
                            // and outside this transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every insert of this batch before the exception is recorded.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the last id added, or the empty string for an empty batch.
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tOrderCheckRecordEntity[] entities,out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Sum of UpdateEntity counts over the batch.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for one audit entry per entity.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // One transaction covers every entity in the batch.
                            dbHelper.BeginTransaction();

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // An empty array returns 0 and still reports OKUpdate.
                            foreach (tOrderCheckRecordEntity entity in entities)
                            {
                                // Change text for this entity, built before its update.
                                string strUpdateLog = manager.GetUpdateLog(entity);
                                // Counts add up: two entities each reporting 1 return 2.
                                result += manager.UpdateEntity(entity);

                                // 2.写入访问日志（例如：查询、更新，删除等日志）；
                                BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + strUpdateLog);
                            }
                            // Status is set once after the loop, not per entity.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all the updates. The per-entity audit entries were written
                            // outside this transaction.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back the whole batch when any update throws.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the summed count.
            return result;
        }

        /// <summary>
        /// 按Id批量删除
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // String.Join on ids throws ArgumentNullException for a null array, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));

            // Count from the manager for the whole array.
            int result = 0;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The audit entry lists every requested id before the change runs, so it
                    // records the request, not what was changed.
                    dbHelperCenter.Open(UserCenterDbConnection);
                    // 2.写入访问日志（例如：查询、更新，删除等日志）；
                    BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole id array.
                            dbHelper.BeginTransaction();
                            // result is the count the manager reports for the array.
                            result = manager.SetDeleted(ids);
                            // Commits the change to every id together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes the change when the call or the commit throws.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }

        /// <summary>
        /// 按Code批量删除
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The joined codes are logged, and a null codes array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            // Count from the manager.
            int result = 0;
            // Declared outside the try so the audit entry after the commit can list the ids that
            // were found.
            string[] ids = null;

            using (IDbHelper dbHelperCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No audit entry yet. It is written after the commit with the resolved ids.
                    dbHelperCenter.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection.
                            dbHelper.Open(BusinessDbConnection);

                            tOrderCheckRecordManager manager = new tOrderCheckRecordManager(dbHelper, userInfo);

                            // Codes are resolved to ids before the transaction begins, so the
                            // lookup itself is not part of it.
                            ids = manager.GetProperties(tOrderCheckRecordEntity.FieldCode, codes, tOrderCheckRecordEntity.FieldId);
                            // The transaction starts only once the ids are known.
                            dbHelper.BeginTransaction();
                            // Passes the resolved ids to the same array overload of SetDeleted
                            // that BatchSetDelete uses.
                            result = manager.SetDeleted(ids);
                            // Committed before the audit entry, so the entry, which lists the
                            // resolved ids rather than the codes, is written only once the change
                            // is kept.
                            dbHelper.CommitTransaction();
                            // 2.写入访问日志（例如：查询、更新，删除等日志）；
                            BaseLogManager.Instance.Add(dbHelperCenter, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            // Undoes the change when the lookup, the call or the commit throws.
                            dbHelper.RollbackTransaction();
                            // 5.异常日志；
                            BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                            // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                            // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                            throw exception;
                        }
                        finally
                        {
                            // Closes the business connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // 5.异常日志；
                    BaseExceptionManager.LogException(dbHelperCenter, userInfo, exception);
                    // 3.写入异常信息（如将捕获到的异常信息写到日志表中）
                    // 为了能让客服端捕获异常信息，将捕获到的异常再次抛出
                    throw exception;
                }
                finally
                {
                    // Closes the user-center connection.
                    dbHelperCenter.Close();
                }
            }

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the count for the ids resolved from the codes.
            return result;
        }

    }
}
