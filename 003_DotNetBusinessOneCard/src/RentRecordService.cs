/*
 * Exposes lookups, updates, soft deletes and batch writes on rent records as a service class, and
 * every public method follows the same shape. Each starts a debug timer and writes a text log
 * line. It then opens a helper on the user-center database for activity and exception logging, and
 * a second helper on the business database. That second helper goes to a fresh RentRecordManager,
 * or to DbLogic for paging, which does the record work. Both helpers close in finally blocks,
 * innermost first. The timer stops only on a normal return, and several looping writes run inside
 * a business-database transaction.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the server-side exception details into the
    /// fault returned to callers, so the exceptions rethrown by every catch block below reach
    /// clients with their messages. Deriving from MarshalByRefObject lets an instance also be
    /// reached through .NET remoting, where callers hold a proxy to this object rather than a copy
    /// of it.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RentRecordService : System.MarshalByRefObject, IRentRecordService, IRentRecordServiceAuto
    {
        #region 属性
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "RentRecord";
        /// <summary>
        /// 获取、设置 租用设备表 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 获取、设置 租用设备表 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #endregion

        #region 获取数据
        #region DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="fieldName">查询字段名</param>
        /// <param name="values">查询条件值列表</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // By this point the log line above has already read userInfo.RealName and run
            // String.Join over values. A null userInfo or a null values array therefore throws
            // before any database connection is opened.
            DataTable dt = new DataTable(RentRecordEntity.TableName);
            // The user-center helper is opened first and stays open for the whole call, because
            // both catch blocks write the exception through it. The factory chooses the provider
            // from BaseSystemInfo.UserCenterDbType, which is configured separately from the
            // business database type.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The connection string comes from the readonly field filled when this service
                    // instance was constructed. A later change to
                    // BaseSystemInfo.UserCenterDbConnection is therefore not seen by an instance
                    // that already exists.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A second, independent helper targets the business database that holds the
                    // rent records. Because its using block sits inside the outer try, its Close
                    // and Dispose both run before the user-center helper is closed in the outer
                    // finally.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opening the business connection happens only after the activity
                            // entry above was written. A failure here still leaves that entry in
                            // the user-center log.
                            businessDbHelper.Open(BusinessDbConnection);

                            // A new manager is built for each call around this open business
                            // helper and the caller's userInfo, so no manager instance is shared
                            // between requests.
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Asks for rows whose fieldName value is one of values, ordered by
                            // RentRecordEntity.FieldSortCode; this overload offers no way to
                            // choose another order. For example, fieldName set to the code column
                            // with values {"A1","B2"} selects the rows coded A1 or B2, matching
                            // the "in (...)" form in the log line.
                            dt = manager.GetDataTable(fieldName, values, RentRecordEntity.FieldSortCode);
                            // The name is reset on whatever table the manager returned, so callers
                            // always receive a table named RentRecordEntity.TableName. DataTable
                            // XML serialization refuses a table whose name is empty.
                            dt.TableName = RentRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here, because it is closed only
                            // in the outer finally. The exception can therefore be recorded in the
                            // user-center database before it propagates.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrowing passes control to the outer catch and both finally
                            // blocks, and then the failure reaches the caller; the method returns
                            // no table in this case.
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure alike, so the business connection is
                            // closed before the using block disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection or writing the
                    // activity entry, as well as anything rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business helper has
                    // already been closed and disposed.
                    userCenterDbHelper.Close();
                }
            }

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // EndDebug above is reached only when no exception escaped, so a failed call never
            // records its end time.
            return dt;
        }
        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">返回数据列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Only a null or empty sort is replaced, and the log line above recorded sort as it
            // was received, before this default. For example, sort "" becomes
            // RentRecordEntity.FieldSortCode, while a non-empty value such as "Id DESC" is passed
            // on unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = RentRecordEntity.FieldSortCode;
            }
            // selectField and whereSql may be null. String concatenation in the log line turns
            // null into empty text, and both are passed on as given.
            DataTable dt = new DataTable(RentRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry below is written before any business query runs, so a
                    // request that later fails still leaves an entry labelled as a read.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    // The business helper is created from BaseSystemInfo.BusinessDbType, so the
                    // two databases can use different providers within one call.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // whereSql is raw condition text and selectField the column list. Both
                            // go to the manager unchanged, together with the sort resolved above.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the fieldName overload, so every
                            // GetDataTable variant hands back a table with the entity's table
                            // name.
                            dt.TableName = RentRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrowing skips EndDebug and the return. The caller sees the
                            // exception, and the business connection is still closed by the
                            // finally below.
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
                    // Any exception from the user-center Open, from the activity entry, or
                    // rethrown by the inner block arrives here, is written to the user-center
                    // database and is thrown on.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // On success the table carries the requested columns in the resolved sort order, under
            // RentRecordEntity.TableName.
            return dt;
        }
        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // This follows the same default rule as the whereSql overload. String.IsNullOrEmpty
            // does not treat whitespace as empty, so a sort of " " is passed on as given rather
            // than replaced.
            if (String.IsNullOrEmpty(sort))
            {
                sort = RentRecordEntity.FieldSortCode;
            }
            // parameters is a list of column/value pairs rather than SQL text.
            // ConvertUtil.ParametersToString has already rendered it for the text log above, so a
            // null list may fail there before any connection is made.
            DataTable dt = new DataTable(RentRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened before the business database, so that the activity entry labelled as
                    // the third table read can be written first.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // The pair list replaces the condition text of the previous overload.
                            // Column list, conditions and the resolved sort go to the manager in
                            // that order.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // Renamed here as in the other table readers.
                            dt.TableName = RentRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Same rethrow path as the other readers: the business helper's
                            // finally still closes its connection before the outer handlers run.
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
                    // Runs whether the read succeeded or failed, closing the user-center
                    // connection opened at the start of the method.
                    userCenterDbHelper.Close();
                }
            }

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">分页取DT</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组语句（不含group by 关键词）</param>
        /// <returns>分页数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Unlike the two overloads above, no default is applied to sort here, so a null or
            // empty sort reaches DbLogic exactly as the caller sent it.
            DataTable dt = new DataTable(RentRecordEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection serves only the activity entry and exception
                    // logging; the paging query itself runs on the business helper.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Paging goes straight to DbLogic rather than through a
                            // RentRecordManager. It names the table and uses
                            // RentRecordEntity.FieldId as the key column, and pageIndex with
                            // pageSize pick the slice. This call is the only assignment of the out
                            // parameter recordCount. Every earlier failure rethrows, so the method
                            // never returns without having set it.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,
                                            RentRecordEntity.TableName,
                                            RentRecordEntity.FieldId,
                                  sort, pageIndex,
                                  pageSize,
                                  selectField,
                                  whereSql, group);
                            // Renamed after paging so the returned page has the same table name as
                            // the full-table readers.
                            dt.TableName = RentRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // If the paging query fails, recordCount is left unassigned, but the
                            // caller never sees a value because the exception propagates.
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

            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returns the requested page; the total count travels back separately through
            // recordCount.
            return dt;
        }
        #endregion
        #endregion

        #region 获取实体
        #region RentRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取租用设备表实体
        /// </summary>
        /// <param name="id">记录Id</param>
        /// <returns>实体</returns>
        public RentRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // entity stays null until the manager call returns. Whatever the manager yields for an
            // id it cannot find is passed to the caller unchanged, with no check here.
            RentRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The connection opens first so that the activity entry labelled as entity
                    // fetch is written before the business lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Looks the record up by id through the manager. The result is not
                            // validated here, so callers must handle whatever the manager returns
                            // for a missing record.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // A lookup failure is logged through the user-center helper and then
                            // propagated; no partial entity is returned.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // EndDebug has just run, so this return is reached only after both connections have
            // been closed without error.
            return entity;
        }
        #endregion

        #region RentRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 获取租用设备表实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public RentRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            // Same flow as GetEntity, but keyed on the code column. code is not checked for null
            // or emptiness before it reaches the manager.
            RentRecordEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry written after this Open uses its own by-code label, so
                    // these lookups can be told apart from id lookups in the user-center log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // The manager's by-code lookup decides what comes back when the code
                            // matches no row, and that value is returned as it is.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Propagates the lookup failure after recording it. The finally below
                            // still closes the business connection.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Reached only on success, after EndDebug has recorded the timing.
            return entity;
        }
        #endregion
        #endregion

        #region 获取属性
        #region string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取租用设备表记录的Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>记录Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // returnValue is declared without a value. The compiler accepts the final return
            // because every path reaching it passes through the manager assignment, and every
            // failure ends in a throw.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is needed first because the activity entry is
                    // written before the business lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Builds a single condition on the code column and asks for the Id
                            // column. For code "R001" the condition pair is (FieldCode, "R001"),
                            // and the result is that row's Id as a string.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordEntity.FieldCode, code), RentRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Failures from the single-column read are logged and rethrown, so no
                            // Id is returned.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The Id string exactly as the manager's GetProperty produced it.
            return returnValue;
        }
        #endregion

        #region string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取租用设备表记录的Name
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Declared unassigned for the same definite-assignment reason as in GetIdByCode.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opens the user-center connection for the activity entry that precedes the
                    // lookup.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Uses the same code condition as GetIdByCode, but the target column
                            // is FieldName, so the name of the row with that code comes back.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordEntity.FieldCode, code), RentRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging; the finally closes the business connection
                            // first.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The name value as a string, or whatever the manager returns when nothing matches.
            return returnValue;
        }
        #endregion

        #region string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据Id获取租用设备表记录的名称
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // returnValue is filled only inside the inner try, for the same reason as in the other
            // single-column readers.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection opens before the business one, as in every method
                    // here.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Here the condition is on FieldId. The capitalised parameter Id is
                            // used as its value, and FieldName is the column read back.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordEntity.FieldId, Id), RentRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged through the user-center helper, which is still open at this
                            // point, and then propagated.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // Returned after both connections are closed and the timing has ended.
            return returnValue;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取租用设备表记录指定数据列的值
        /// </summary>
        /// <param name="id">记录 Id</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>数据列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // This is the generic form of the by-id readers above; the caller chooses which column
            // to read.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection opens so that the activity entry for the first
                    // GetProperty variant can be written.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // targetField is taken from the caller and passed straight through as
                            // the column to read. The service adds no restriction on which column
                            // may be requested.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(RentRecordEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Propagates the failure after it is recorded.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The requested column value for that id, as text.
            return returnValue;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取租用设备表记录指定数据列的值
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>数据列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // parameter is a struct and cannot itself be null, but its Value can be. The log line
            // above calls Value.ToString(), so a null Value throws NullReferenceException before
            // any database connection is opened.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first for the activity entry labelled as the second GetProperty
                    // variant.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // The caller's single condition pair is passed to the manager
                            // unchanged, so any column can serve as the lookup key, not only Id or
                            // Code.
                            returnValue = manager.GetProperty(parameter, targetField);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // A failed read is logged and rethrown; no value is returned.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The target column value of the row matched by the condition pair.
            return returnValue;
        }
        #endregion

        #region string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取租用设备表记录指定数据列的值
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>数据列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // This is the multi-condition form of GetProperty. It still returns a single string,
            // whereas GetProperties returns an array.
            string returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened so that the activity entry can precede the read.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // The whole condition list goes to the manager in one call. How
                            // several pairs combine is decided there, not in this service.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging, like the other readers.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // One string value, even when several condition pairs were given.
            return returnValue;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置租用设备表指定的列
        /// </summary>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">设置列名与值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Unlike the readers, this method writes no activity entry up front. The entry is
            // added only after the update succeeds, and it carries the change description.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened now, even though the activity entry
                    // comes later, because the exception logger in the catch blocks needs it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // The manager is bound to the business helper. Both the description
                            // and the update below run on that one connection, with no
                            // transaction.
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // The change description is produced before SetProperty runs. Any
                            // current values it reads from the row are therefore the ones from
                            // before this update.
                            string uplog = manager.GetUpdateLog(id, parameters);

                            // The manager's affected-row count for this id becomes the method's
                            // result.
                            returnValue = manager.SetProperty(id, parameters);

                            // 在用户中心记录用户活动日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + uplog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // If the update or the activity entry throws, no transaction is
                            // involved. Whatever the manager already wrote is not undone by this
                            // method.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected-row count for the single id.
            return returnValue;
        }

        #endregion

        #region int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置租用设备表指定条件的值
        /// </summary>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">设置列名与值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // The count starts at 0 and is set once by the single update below.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened so that the exception logger and the closing activity entry can reach
                    // the user-center database.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // The condition is first resolved to one Id, and only that record is
                            // updated. For a whereParameter of (code, "A1"), the Id of a matching
                            // row is fetched and then used as the update key. GetProperty returns
                            // one string, so it decides which Id comes back when several rows
                            // match.
                            string id = manager.GetProperty(whereParameter, RentRecordEntity.FieldId);
                            // Described against the resolved id, before the write, so the
                            // description reflects the row as it was.
                            string uplog = manager.GetUpdateLog(id, parameters);

                            // The update is keyed by the resolved id rather than by the original
                            // condition, and the activity entry below records that id.
                            returnValue = manager.SetProperty(id, parameters);
                            // 在用户中心记录用户活动日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + uplog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Propagates any lookup or update failure; there is no transaction to
                            // roll back here.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected-row count for the one resolved id.
            return returnValue;
        }
        #endregion

        #region int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置租用设备表指定条件的值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">设置列名与值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // The count is summed across all matched ids in the loop below, so it starts at 0.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection stays open for the per-id activity entries
                    // written inside the loop.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // Collects the Ids matched by the condition list, then updates them
                            // one by one with the same parameters. When three ids match, the loop
                            // runs three times and returnValue is the sum of the three affected
                            // counts.
                            string[] id = manager.GetProperties(whereParameters, RentRecordEntity.FieldId);
                            // No transaction is opened in this overload. If the update for a later
                            // id throws, updates already made for earlier ids are not rolled back
                            // by this method.
                            foreach (string eachId in id)
                            {
                                // Each id gets its own change description, taken before its
                                // update.
                                string uplog = manager.GetUpdateLog(eachId, parameters);
                                // += accumulates across ids, so an empty id array leaves the
                                // result at 0 and writes no activity entries.
                                returnValue += manager.SetProperty(eachId, parameters);
                                // 在用户中心记录用户活动日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + eachId + ")：" + uplog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging. Ids processed before the failure keep their
                            // updates and their activity entries.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The total affected count over all matched ids.
            return returnValue;
        }
        #endregion
        /// <summary>
        /// 设置租用设备表指定条件的值
        /// </summary>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameter">设置列名与值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            // The result is the sum over the ids found below, so it starts at 0.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the business transaction and is
                    // not part of it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction is started before the id lookup, so the lookup and
                            // every update share it. It ends either with CommitTransaction after
                            // the loop or with RollbackTransaction in the catch.
                            businessDbHelper.BeginTransaction();

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // Finds the Ids of rows whose column name holds one of values. Each of
                            // them then gets the same single column/value pair.
                            string[] id = manager.GetProperties(name, values, RentRecordEntity.FieldId);
                            foreach (string eachId in id)
                            {
                                // For name "Code" and values {"A1","B2"} matching ids 7 and 9, the
                                // loop describes, updates and logs 7, then does the same for 9.
                                // returnValue ends as the sum of the two counts.
                                string uplog = manager.GetUpdateLog(eachId, parameter);
                                returnValue += manager.SetProperty(eachId, parameter);
                                // 在用户中心记录用户活动日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + eachId + ")：" + uplog);
                            }

                            // Commit happens only after every id has been updated and logged. The
                            // activity entries go through the user-center helper, outside this
                            // transaction, so the rollback below does not remove them.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged and rethrown, undoing
                            // the updates made earlier in the loop.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the transaction was committed
                            // or rolled back.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The summed affected count, returned only after a successful commit.
            return returnValue;
        }
        /// <summary>
        /// 设置租用设备表指定条件的值
        /// </summary>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameters">设置列名与值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // The result starts at 0 and accumulates per id inside the transaction below.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened outside the business transaction, for the activity and exception
                    // logs.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers the id resolution and all updates, as in the
                            // single-pair overload.
                            businessDbHelper.BeginTransaction();

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            string[] id = null;
                            // When name equals "id" in any letter case, values are taken as the
                            // Ids themselves and converted to strings, with no lookup. For name
                            // "ID" and values {5, "x"}, the ids become "5" and "x". Any other name
                            // is resolved through GetProperties as in the single-pair overload.
                            if (name.ToLower() != "id")
                                id = manager.GetProperties(name, values, RentRecordEntity.FieldId);
                            else
                                id = values == null ? null : Array.ConvertAll(values, v => Convert.ToString(v));
                            // Each id is updated with the whole parameter list, so every listed
                            // column changes on every id.
                            foreach (string eachId in id)
                            {
                                // The description is taken per id and before that id's update.
                                string uplog = manager.GetUpdateLog(eachId, parameters);
                                // Sums the affected counts across ids.
                                returnValue += manager.SetProperty(eachId, parameters);
                                // 在用户中心记录用户活动日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + eachId + ")：" + uplog);
                            }

                            // Reached only after all ids succeeded; a failure anywhere in the loop
                            // goes to the rollback below instead.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call on the business database.
                            // Activity entries already written to the user-center database remain.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The summed count across all ids, after commit.
            return returnValue;
        }
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新键值数组</param>
        /// <returns>int32</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // The sum of affected counts across the positional pairs below.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // A start entry is written to the activity log before any validation, then one
                    // entry per updated id.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // The manager exists before the length check, but no update runs until
                            // after it.
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. The check comes before BeginTransaction, so a mismatch throws
                            // without any update having been made.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is recorded in the user-center database before it
                                // is thrown into the catch below.
                                Exception exp = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exp);
                                throw exp;
                            }
                            // From here on, the updates for all ids share one transaction on the
                            // business helper.
                            businessDbHelper.BeginTransaction();
                            // index moves through updateValues in step with the foreach over ids.
                            // For ids {"a","b"} and updateValues {"1","2"}, record a gets 1 in
                            // updateField and record b gets 2.
                            int index = 0;
                            foreach (var id in ids)
                            {
                                // The description covers only updateField and is taken before the
                                // write, per id.
                                var uplog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each id receives its own value rather than a shared one, which
                                // is what distinguishes this method from the SetProperty
                                // overloads.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 在用户中心记录用户活动日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + uplog);
                                // Must advance after each id; without it every record would
                                // receive updateValues[0].
                                index++;
                            }
                            // Commits all positional updates together once the loop has finished.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back updates already made in this batch; the activity entries
                            // written in the loop are not removed.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The total affected count after a successful commit.
            return returnValue;
        }
        /// <summary>
        /// 批量对应更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">键值数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">值数组</param>
        /// <returns>int32</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            // Accumulates the affected counts of the per-code updates.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened for the per-code activity entries and for exception logging.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Unlike SetBatchProperties, there is no length check before the loop.
                            // If updateValues is shorter than codes, updateValues[index] throws
                            // IndexOutOfRangeException and the catch rolls back the updates made
                            // so far. Values beyond codes.Length are ignored.
                            businessDbHelper.BeginTransaction();
                            // index pairs each code with its value by position: codes {"A1","B2"}
                            // with values {"x","y"} set A1 to x and B2 to y.
                            var index = 0;
                            foreach (var code in codes)
                            {
                                // Updates through the code condition directly rather than through
                                // a resolved Id, and takes no change description from the manager.
                                // The activity entry records the code, field and new value
                                // instead.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(RentRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // 在用户中心记录用户活动日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // Advances the pairing after each code's update and activity
                                // entry.
                                index++;
                            }
                            // Commits all the per-code updates as one unit.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every per-code update from this call before the failure is
                            // logged and rethrown.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The summed count, returned after commit.
            return returnValue;
        }
        #region string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取租用设备表记录指定数据列的值数组
        /// </summary>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值列表</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>数据列的值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);

            // Declared unassigned; the only assignment is the manager call in the inner try.
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened so that the activity entry for the first multi-value read can be
                    // written before the query.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName is one of
                            // values, as a string array. For fieldName set to the code column,
                            // values {"A1","B2"} and targetField Id, the result is the Ids of
                            // those rows.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after logging; no array is returned.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The array exactly as the manager produced it.
            return returnValue;
        }
        #endregion

        #region string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取租用设备表记录指定数据列的值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标数据列</param>
        /// <returns>数据列的值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Filled only by the manager call below, for the same definite-assignment reason as
            // the other readers.
            string[] returnValue;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry is written before the business query, as in the other
                    // readers.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // The whole condition list goes to the manager, and the values of
                            // targetField from the matching rows come back as an array.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Propagates the failure after recording it.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The column values of the rows matched by the condition list.
            return returnValue;
        }
        #endregion
        #endregion

        #region 增删改
        #region string Add(BaseUserInfo userInfo, RentRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增租用设备表数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">租用设备表实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, RentRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // 默认失败
            string returnValue = string.Empty;
            // statusCode is cleared first, and statusMessage is assigned only on the success path.
            // The compiler allows this because every failure path ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection opens before the insert, but the activity entry
                    // is written only once the insert has succeeded.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // AddEntity's result is the new record's key, which the method hands
                            // back to the caller.
                            returnValue = manager.AddEntity(entity);
                            // The status code is the OKAdd enum member's name as text, and the
                            // manager turns that code into the message text returned in
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 在用户中心记录用户活动日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // If the insert fails, the caller gets the exception rather than a
                            // status code.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The key of the inserted record.
            return returnValue;
        }
        #endregion

        #region int Update(BaseUserInfo userInfo, RentRecordEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新租用设备表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">租用设备表实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, RentRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // The result is the affected-row count from UpdateEntity.
            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the helpers so it can be filled inside the inner try and then used
            // in the activity entry.
            string uplog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection opens first so that exceptions can be logged.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // The change description for the whole entity is produced before
                            // UpdateEntity writes it, so it is based on the row as it stood
                            // beforehand.
                            uplog = manager.GetUpdateLog(entity);

                            // Writes the entity without a transaction; its affected-row count is
                            // the method's result.
                            returnValue = manager.UpdateEntity(entity);
                            // Reports OKUpdate as text, mapped to its message by the manager, once
                            // UpdateEntity has returned.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // 在用户中心记录用户活动日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + uplog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Failed updates propagate, and statusMessage is left unassigned
                            // because the method does not return.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected-row count from the single entity update.
            return returnValue;
        }
        #endregion

        #region int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 设置租用设备表指定Id的记录的删除标志为true
        /// </summary>
        /// <param name="id">记录Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Holds the manager's count for the soft delete.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry with the id is written before the business update, so a
                    // deletion that then fails still leaves its entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // The id goes to the manager's SetDeleted together with a fixed false
                            // argument, and the count it returns becomes the result.
                            returnValue = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Propagates the failure; there is no transaction here.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected-row count from the soft delete.
            return returnValue;
        }
        #endregion

        #region int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置租用设备表指定条件的记录的删除标志为true
        /// </summary>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // The log line above and the activity entry both call parameter.Value.ToString(), so a
            // null Value throws before any business work is done.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry with the condition text is written before the business
                    // update.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Passes the caller's single condition pair to the manager's
                            // condition-based SetDeleted.
                            returnValue = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logs and rethrows; any rows already flagged are not rolled back by
                            // this method.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The manager's affected count for the condition.
            return returnValue;
        }
        #endregion

        #region int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置租用设备表指定条件的记录的删除标志为true
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // Holds the count for the list-based soft delete.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry, containing the parameter list rendered by ConvertUtil,
                    // is written before the deletion runs.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // The whole condition list goes to the manager with a fixed false
                            // argument, in one call and without a transaction.
                            returnValue = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after recording; nothing is undone here.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected count for the condition list.
            return returnValue;
        }
        #endregion

        #region int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 设置租用设备表指定Code的记录的删除标志为true
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            // Holds the count for the by-code soft delete.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened so that exceptions can be logged and the closing activity entry
                    // written.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Soft-deletes by the code condition. The activity entry is written
                            // only after this succeeds, unlike the id-based and condition-based
                            // SetDeleted overloads, which log first.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(RentRecordEntity.FieldCode, code));
                            // 在用户中心记录用户活动日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // A failed delete leaves no activity entry because the entry comes
                            // after the update.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected count for the code.
            return returnValue;
        }
        #endregion
        #endregion

        #region 批量增删改
        #region string BatchAdd(BaseUserInfo userInfo, RentRecordEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增租用设备表数据
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">租用设备表实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, RentRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // returnValue starts empty and is overwritten by each AddEntity call, so the method
            // returns only the key of the last entity added. An empty entities array returns
            // string.Empty.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is outside the business transaction, so the
                    // per-entity activity entries are not part of it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // All inserts in the loop share this transaction and are committed
                            // together after the loop.
                            businessDbHelper.BeginTransaction();

                            // One manager serves every entity in the batch, on the transaction's
                            // connection.
                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);

                            // 遍历批量添加到租用设备表
                            foreach (var entity in entities)
                            {
                                // Each insert replaces returnValue with the new key. For three
                                // entities, the caller receives only the third one's key.
                                returnValue = manager.AddEntity(entity);
                                // One activity entry per inserted entity. These are written to the
                                // user-center database and stay there even if the batch is later
                                // rolled back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // Status is set once after the loop, so even an empty array is
                            // reported as OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // Commits every insert at once; none is visible as committed until
                            // this point.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all inserts of the batch before the failure is logged and
                            // rethrown.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The key of the last inserted entity, or empty for an empty batch.
            return returnValue;
        }
        #endregion

        #region int BatchUpdate(BaseUserInfo userInfo, RentRecordEntity[] entities, out string statusCode, out string statusMessage)

        /// <summary>
        /// 批量更新租用设备表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">租用设备表实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, RentRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            // Sums the affected counts across all entities.
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened outside the business transaction for logging.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            // Every entity update in the loop runs inside this one transaction.
                            businessDbHelper.BeginTransaction();


                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // 遍历批量更新到租用设备表
                            foreach (var entity in entities)
                            {
                                // The description for each entity is taken before its update, on
                                // the same transaction.
                                string uplog = manager.GetUpdateLog(entity);
                                // += sums the affected counts. For two entities that each update
                                // one row, the result is 2.
                                returnValue += manager.UpdateEntity(entity);
                                // A per-entity activity entry with the Id and description;
                                // rollback does not remove it.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + uplog);
                            }

                            // OKUpdate is reported once for the whole batch after all updates
                            // succeed.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits only after the status is set; any failure before this line
                            // is rolled back instead.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Reverts every entity update in the batch.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The total affected count after commit.
            return returnValue;
        }
        #endregion

        #region int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量设置租用设备表指定Id的记录的删除标志为true
        /// </summary>
        /// <param name="ids">记录Id</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            // Holds the count from the single batch soft delete.
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The activity entry listing all ids is written before the transaction starts,
                    // so it remains even when the deletion is rolled back.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // 在用户中心记录用户活动日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // One SetDeleted call covers the whole id array inside a transaction,
                            // instead of looping id by id.
                            businessDbHelper.BeginTransaction();
                            // The array goes to the manager with a fixed false argument, and its
                            // returned count is the result.
                            returnValue = manager.SetDeleted(ids, false);
                            // Commits the batch soft delete as one unit.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Reverts the batch soft delete before the failure is logged and
                            // rethrown.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected count for the whole id array.
            return returnValue;
        }
        #endregion

        #region int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量设置租用设备表指定编号的记录的删除标志为true
        /// </summary>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 开始调试
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // 输出调试信息
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            // The count from the batch soft delete of the resolved ids.
            int returnValue = 0;
            // Declared outside the helpers so that the resolved Ids can be listed in the activity
            // entry after the commit.
            string[] id = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first, as in every method, so that exception logging has a
                    // connection.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            RentRecordManager manager = new RentRecordManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup is not part of it. The ids come from the code column through
                            // the manager's GetProperties.
                            id = manager.GetProperties(RentRecordEntity.FieldCode, codes, RentRecordEntity.FieldId);
                            // The transaction starts only after the lookup and covers just the
                            // soft delete.
                            businessDbHelper.BeginTransaction();
                            // All resolved ids are flagged in one call, with the same fixed false
                            // argument as BatchSetDelete.
                            returnValue = manager.SetDeleted(id, false);
                            // Commits the deletion. The activity entry below lists the resolved
                            // Ids rather than the codes, and is written only after this commit.
                            businessDbHelper.CommitTransaction();
                            // 在用户中心记录用户活动日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", id));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrows after rollback and logging; no count is returned.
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
            // 结束调试
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // The affected count for the Ids resolved from the codes.
            return returnValue;
        }
        #endregion
        #endregion
    }
}
