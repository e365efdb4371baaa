/*
 * Exposes the tPosDownTask table as a WCF service, offering reads, column lookups, single and
 * batch updates, inserts and soft deletes, plus one combined save that also touches card tables.
 * Most methods share one shape: they start a debug timer and write a text log, then open a
 * user-center connection that carries the audit and exception logs. Inside it they open a business
 * connection where a tPosDownTaskManager, or DbLogic for paging, does the table work. Both
 * connections are closed in finally blocks before the timer ends. Multi-row writes run inside a
 * business-connection transaction, while audit entries go to the other connection and so fall
 * outside it.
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
    /// IncludeExceptionDetailInFaults makes WCF send exception details back to clients inside
    /// faults, so the exceptions rethrown by every catch block below reach callers with their
    /// messages. The class is a MarshalByRefObject and implements both service interfaces, so the
    /// same instance can be reached through remoting as well as through WCF contracts.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tPosDownTaskService : MarshalByRefObject, ItPosDownTaskService, ItPosDownTaskServiceAuto
    {
        /// <summary>
        /// Label passed as the service name in every BaseLogManager entry and embedded in each text
        /// log line, so changing it changes how this service's rows appear in the audit log.
        /// </summary>
        private string serviceName = "tPosDownTask";
        /// <summary>
        /// Readonly field initializers run when the instance is constructed, so the user-center
        /// connection string is taken from BaseSystemInfo at that moment; later changes to
        /// BaseSystemInfo are not seen by an existing instance.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Business connection string, captured the same way at construction; every manager call in
        /// this class runs against a connection opened with it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region GetDataTable 获取 DataTable
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The returned tick value is handed to EndDebug at the end; because EndDebug sits
            // after the using blocks, a thrown exception skips it and no end timing is recorded
            // for failed calls.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must be non-null because RealName is read here, and values must be non-null
            // because string.Join throws ArgumentNullException on a null array, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dt = new DataTable(tPosDownTaskEntity.TableName);
            // The user-center helper is created and opened first and stays open for the whole
            // call, because both the audit entry and any exception log are written through it
            // while the business helper does the query.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query runs, so a read attempt
                    // is recorded even when the query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center helper's try block, so
                    // a failure here is logged by the inner catch and then again by the outer one
                    // as it propagates.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Selects rows whose fieldName column is in values, ordered by
                            // FieldSortCode; for example fieldName Id with values {"3","9"} asks
                            // for rows with Id 3 or 9.
                            dt = manager.GetDataTable(fieldName, values, tPosDownTaskEntity.FieldSortCode);
                            // The table name is set again after the manager returns so the
                            // DataTable sent back over WCF carries the entity's table name;
                            // DataTable serialization refuses a table whose name is not set.
                            dt.TableName = tPosDownTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is written to the exception log through the
                            // user-center connection, which is still open here, and then rethrown
                            // to the outer catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw, so the business
                            // connection is closed before control leaves the using block that
                            // disposes its helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening either connection or from the inner block,
                    // logs them, and rethrows so the caller still gets the fault.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection,
                    // because the inner catch may still need it for logging.
                    dbHelper.Close();
                }
            }

            // Reached only on success; it pairs with StartDebug using the stored start value.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">获取字段</param>
        /// <param name="whereSql">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line shows selectField, whereSql and sort as given, before the sort default
            // below is applied, so a null sort appears as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode; for example sort "" becomes
            // tPosDownTaskEntity.FieldSortCode, while a non-empty sort such as "Id DESC" is passed
            // on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPosDownTaskEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tPosDownTaskEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is added before the query, so the attempt is recorded even
                    // if the business connection or the query fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // selectField and whereSql go to the manager unchanged, including
                            // null, so how null is treated is left to
                            // tPosDownTaskManager.GetDataTable.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The name is reapplied for the same reason as in the first overload:
                            // the table must have a name to serialize back to the client.
                            dt.TableName = tPosDownTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">获取字段</param>
        /// <param name="parameters">参数</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value conditions as text only for the
            // log; the list object itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same null-or-empty sort fallback as the whereSql overload, so both list- and
            // SQL-based reads share the default ordering.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tPosDownTaskEntity.FieldSortCode;
            }

            DataTable dt = new DataTable(tPosDownTaskEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The argument order differs from this method's signature: the manager
                            // receives selectField first, then the parameter list, then the
                            // resolved sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tPosDownTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="recordCount">记录条数</param>
        /// <param name="selectField">字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序字段</param>
        /// <param name="group">分组</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other reads, this method applies no default to sort, so the caller's
            // value, null included, goes straight to DbLogic.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dt = new DataTable(tPosDownTaskEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The paging audit entry is written before any rows are fetched.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through the static DbLogic helper instead of a manager;
                            // FieldId is passed as the key column, and recordCount receives the
                            // total matching row count while dt holds only the requested page of
                            // pageSize rows at pageIndex.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tPosDownTaskEntity.TableName,
                                tPosDownTaskEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the page serializes under the entity table name like the
                            // other reads.
                            dt.TableName = tPosDownTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region GetEntity 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns>tPosDownTaskEntity 实体</returns>
        public tPosDownTaskEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing starts before the text log, so the measured span includes writing the log and
            // opening both connections.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and is assigned only by the manager call; an exception rethrows, so
            // null is returned only if the manager itself returns null.
            tPosDownTaskEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry for the entity read is written before the lookup.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The id string is handed to the manager as is; what comes back for an
                            // unknown id is decided by tPosDownTaskManager.GetEntity.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns>tPosDownTaskEntity 实体</returns>
        public tPosDownTaskEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same flow as GetEntity, keyed by the business code instead of the primary key.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tPosDownTaskEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit label for the lookup by code, written before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The code string goes to the manager unchanged; matching rules for it
                            // belong to tPosDownTaskManager.GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 获取Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>ID</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must be non-null for RealName; code may be null here since string
            // concatenation treats null as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned until the manager call; the compiler accepts this because every path
            // that skips the assignment ends in a rethrow.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Resolves Id from Code through a single-condition lookup: the
                            // condition pair is FieldCode = code and the returned column is
                            // FieldId, so one string value comes back.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldCode, code), tPosDownTaskEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logged before any connection is opened, so the line appears even when the connection
            // fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Same single-condition lookup as GetIdByCode but returning the
                            // FieldName column for the row whose FieldCode equals code.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldCode, code), tPosDownTaskEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is named Id with a capital letter; it is logged and used as the
            // FieldId condition below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Condition is FieldId = Id and the returned column is FieldName, so
                            // this is the Id-keyed twin of GetNameByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldId, Id), tPosDownTaskEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取实体列
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is logged as given; it names the column whose value is returned.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry recorded before the value is read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Wraps the id in a FieldId condition pair and returns the value of
                            // whichever column targetField names, converted to string by the
                            // manager.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取实体列
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection is opened, so a pair with a
            // null Value throws NullReferenceException here and nothing is logged or queried.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The caller's condition pair is passed through, so any column can
                            // serve as the lookup key, not only Id or Code.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取实体列
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A list of pairs lets the caller give several conditions; how the manager combines
            // them is up to tPosDownTaskManager.GetProperty.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Returns a single string even when the conditions could match more
                            // than one row; the manager decides which value that is.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetProperty 设置属性
        /// <summary>
        /// 根据ID更新属性
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameters">属性及值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the requested column changes before anything is read or written, so the log
            // shows the attempt even if the update fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // Holds the affected-row count; it stays 0 only if the update reports no rows or is
            // never reached.
            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written up front; the update
                    // methods write theirs after the change so it can include the change log.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Built before SetProperty runs, while the row still holds its old
                            // values; moving this after the update would make it read the already
                            // changed row.
                            string beforeUpdateLog = manager.GetUpdateLog(id, parameters);
                            // This overload opens no transaction, so the single update is
                            // committed by the business helper on its own.
                            num = manager.SetProperty(id, parameters);
                            // Written only after the update returns without throwing, so failed
                            // updates leave no audit entry, only an exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + beforeUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 根据条件更新属性
        /// </summary>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">属性及值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is used on both the single condition pair and the
            // update list so both show up in one log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The condition is first turned into one Id through GetProperty; only
                            // that Id is then updated, so at most one row is changed even if
                            // several rows match the condition.
                            string id = manager.GetProperty(whereParameter, tPosDownTaskEntity.FieldId);
                            // Change log taken for that Id before the update, in the same order as
                            // the id-based overload.
                            string beforeUpdateLog = manager.GetUpdateLog(id, parameters);
                            num = manager.SetProperty(id, parameters);
                            // The audit text records the resolved Id rather than the original
                            // condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + beforeUpdateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 根据条件更新属性
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">属性及值</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs both condition list and update list before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // GetProperties returns the Id of every row that matches the
                            // conditions; an empty result skips the loop and the method returns 0.
                            string[] ids = manager.GetProperties(whereParameters, tPosDownTaskEntity.FieldId);
                            // No transaction surrounds this loop, so if a later Id fails, updates
                            // already applied to earlier Ids stay in place.
                            foreach (var id in ids)
                            {
                                string beforeUpdateLog = manager.GetUpdateLog(id, parameters);
                                // Counts are summed across Ids; for example three matched Ids that
                                // each report 1 affected row give a return value of 3.
                                num += manager.SetProperty(id, parameters);
                                // One audit entry per Id, each carrying that Id's change log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + beforeUpdateLog);
                            }

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 根据条件更新属性
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <param name="values">参照数组</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join; the log shows the condition column and its
            // values, then the single update pair.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update below share one business transaction.
                            businessDbHelper.BeginTransaction();
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Resolves the Id of every row whose name column holds one of values;
                            // for example name Code with values {"A","B"} returns the Ids of rows
                            // coded A or B.
                            string[] ids = manager.GetProperties(name, values, tPosDownTaskEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // Here the update is a single pair, so the change log and
                                // SetProperty use the single-pair overloads of the manager.
                                string beforeUpdateLog = manager.GetUpdateLog(id, parameter);
                                num += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center connection, which is
                                // not part of the business transaction, so entries written before
                                // a failure remain after the rollback.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + beforeUpdateLog);
                            }
                            // Commits only after every Id has been updated, so the changes become
                            // visible all together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 根据条件更新属性
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <param name="values">参照数组</param>
        /// <param name="parameters">属性及值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same transactional flow as the single-pair variant, but with a list of column
            // changes applied to each matched row.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // name must be non-null. The comparison lowercases name, so "Id", "ID"
                            // and "id" all take the direct branch, while any other column goes
                            // through a lookup for matching Ids.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tPosDownTaskEntity.FieldId);
                            else
                            {
                                // When the condition column is Id, values are used as Ids directly
                                // with no database lookup; for example values {5, 7} become ids
                                // {"5","7"}, and a null entry becomes a null Id.
                                ids = values.Select(value => value == null ? null : value.ToString()).ToArray();
                            }
                            // Each Id gets its own change log, update and audit entry; counts are
                            // summed into num.
                            foreach (var id in ids)
                            {
                                string beforeUpdateLog = manager.GetUpdateLog(id, parameters);
                                num += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + beforeUpdateLog);
                            }
                            // All per-Id updates become visible together when this commit
                            // succeeds.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this call, including those for Ids
                            // processed before the failure.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 根据条件批量更新属性
        /// </summary>
        /// <param name="ids">Ids</param>
        /// <param name="updateField">需要更新的字段</param>
        /// <param name="updateValues">需要更新的字段值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays must be non-null for the string.Join calls; the log pairs ids with
            // updateValues only by listing them side by side.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is written before any validation or update, so it appears even
                    // when the length check below rejects the call.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match; a mismatch throws before the transaction begins, so no row is
                            // touched.
                            if (ids.Length != updateValues.Length)
                            {
                                var ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed.
                            businessDbHelper.BeginTransaction();
                            // Positional index into updateValues; ids[i] gets updateValues[i],
                            // e.g. ids {"a","b"} with values {"1","2"} sets a to 1 and b to 2.
                            int i = 0;
                            foreach (var id in ids)
                            {
                                // Each update is a single pair of updateField and that position's
                                // value; its change log is taken before the write.
                                string beforeUpdateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Affected-row counts from each Id are added together for the
                                // return value.
                                num += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + beforeUpdateLog);
                                i++;
                            }
                            // Commits every paired update together; if any update throws, the
                            // catch below rolls back the whole batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }


        /// <summary>
        /// 根据编号批量更新属性
        /// </summary>
        /// <param name="codes">业务主键</param>
        /// <param name="updateField">需要更新的字段</param>
        /// <param name="updateValues">需要更新的字段值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the codes and the values meant for them in the order given, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // All code-keyed updates below share this transaction and commit or
                            // roll back as one.
                            businessDbHelper.BeginTransaction();
                            // Position into updateValues; updateValues needs at least as many
                            // entries as codes, otherwise indexing throws IndexOutOfRangeException
                            // inside the transaction and the catch rolls it back.
                            int i = 0;
                            foreach (var code in codes)
                            {
                                // Updates directly by Code with no Id lookup and no change log:
                                // the first pair is the FieldCode = code condition, the second the
                                // column and its new value; for example codes {"C1"} with
                                // updateField Status and values {"1"} sets Status to 1 on the rows
                                // coded C1.
                                num += manager.SetProperty(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the column and the new value
                                // rather than a before-and-after change log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all code-based updates from this call before the exception is
                            // logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        #endregion

        #region GetProperties 获取数组
        /// <summary>
        /// 根据条件返回列Id
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">判断集合</param>
        /// <param name="targetField">目标列数组</param>
        /// <returns>列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join; the log shows an IN-style condition
            // followed by the requested column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Audit entry written before the values are read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Returns the targetField value of every row whose fieldName column is
                            // in values, one string per matching row.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件返回列Id
        /// </summary>
        /// <param name="whereParameters">参数</param>
        /// <param name="targetField">目标列数组</param>
        /// <returns>列数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the condition list and requested column before the read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Same array result as the IN-based overload, but filtered by the
                            // key/value conditions instead.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region Add 增加实体
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>编号</returns>
        public string Add(BaseUserInfo userInfo, tPosDownTaskEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Remains empty unless AddEntity returns; the returned string is whatever key
            // AddEntity gives back for the new row.
            string result = string.Empty;
            // statusCode must be definitely assigned on every normal return; statusMessage is
            // assigned only inside the try, which the compiler accepts because every catch
            // rethrows.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Adds the entity on the business connection without an explicit
                            // transaction; the key it returns is logged and returned.
                            result = manager.AddEntity(entity);
                            // The status code is the enum member's name as text, and
                            // GetStateMessage turns that text into the message returned through
                            // statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written only after a successful insert, so the audit entry can carry
                            // the new row's Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region Update 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tPosDownTaskEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so the change log computed below is available to the audit
            // entry after the update.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The change log is computed from the incoming entity before
                            // UpdateEntity writes it, while the stored row still has its previous
                            // values.
                            updateLog = manager.GetUpdateLog(entity);
                            // Returns the affected-row count from the manager; no transaction is
                            // opened for this single update.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id must be non-null here, since ToString is called on it
                            // after the update has already been applied.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the Id whose row is to be marked deleted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business connection is even opened, so
                    // it is recorded even if the delete then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Marks the row with this Id as deleted through the manager, passing
                            // false as the second argument; the number of affected rows is
                            // returned.
                            num = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, parameter.Value must be non-null or the ToString call throws
            // before any work is done.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Records the condition in the audit log before the delete runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so the
                            // manager's array-based SetDeleted overload can be used.
                            num = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the whole condition list before opening connections.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry with the full condition list is written before the delete.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Passes the list and false to the manager, which marks every row
                            // matching the conditions; the affected-row count is returned.
                            num = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logs the code whose rows are to be marked deleted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Builds a single FieldCode = code condition in a one-element array,
                            // so every row carrying that code is marked deleted.
                            num = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tPosDownTaskEntity.FieldCode, code) });
                            // Unlike the other SetDeleted overloads, the audit entry here is
                            // written only after the delete succeeds.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
        #endregion

        #region 批量业务处理
        #region BatchAdd 批量添加实体至数据库
        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="entities">实体数组</param>
        /// <returns>编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, tPosDownTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Holds only the key of the most recently added entity; with an empty array the loop
            // does not run and the method returns string.Empty.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share this transaction, so either every entity in the
                            // array is added or, on an exception, none are.
                            businessDbHelper.BeginTransaction();
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Each AddEntity call overwrites result; for example adding three
                            // entities returns only the third one's key, while each key is still
                            // written to the audit log.
                            foreach (tPosDownTaskEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop, so an empty array still reports OKAdd with its
                            // state message.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after the status fields are set; if the commit
                            // throws, the catch rolls back and the exception replaces the status
                            // values.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert from this batch before logging and
                            // rethrowing.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region BatchUpdate 批量更新实体至数据库
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="entities">实体数组</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tPosDownTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Accumulates affected-row counts across all entities; it is 0 for an empty array.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Every entity update runs inside this single transaction.
                            businessDbHelper.BeginTransaction();
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            foreach (var entity in entities)
                            {
                                // Each entity's change log is taken before its own update, so it
                                // reflects the stored row before this call changed it.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts are summed; for example two entities that each update one
                                // row return 2.
                                result += manager.UpdateEntity(entity);
                                // entity.Id is concatenated directly, so a null Id appears as
                                // empty text in the audit entry.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits all entity updates together after the status fields are set.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failed entity rolls back every update made earlier in the batch.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region BatchSetDelete 批量置删除状态至数据库
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="ids">Id数组</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must be non-null for string.Join; the full Id list is logged before any work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int num = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists all Ids and is written before the delete transaction
                    // even starts.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is created; creating the
                            // manager does not depend on it.
                            businessDbHelper.BeginTransaction();
                            // All Ids are handed to the manager in one call, with false as the
                            // second argument, and the affected-row count is returned.
                            num = manager.SetDeleted(ids, false);
                            // Commits the whole deletion at once; a failure rolls it all back in
                            // the catch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }

        /// <summary>
        /// 按业务主键置删除状态
        /// </summary>
        /// <param name="codes">业务主键集合</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int num = 0;
            // Declared outside the try so the resolved Ids can be used both for the delete and for
            // the audit entry.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                            // Codes are turned into Ids before the transaction begins, so this
                            // lookup runs outside it; for example codes {"A","B"} yield the Id of
                            // every row coded A or B.
                            ids = manager.GetProperties(tPosDownTaskEntity.FieldCode, codes, tPosDownTaskEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Deletes by the resolved Ids inside the transaction, passing false as
                            // the second argument as the Id-based batch does.
                            num = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit, so only successful deletions are audited,
                            // and the entry lists Ids rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion if it or the commit fails.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return num;
        }
        #endregion

        #region 导入解挂
        /// <summary>
        /// 挂失解挂下载工作站
        /// </summary>
        public string GuaShiSave(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, cardEntity cardEntity, List<CardWaitDownListEntity> CardWaitDownListEntityLst, out string statusCode, out string statusMessage)
        {
            // Nothing assigns result after this line, so the method returns string.Empty on every
            // path that returns; callers learn the outcome from statusCode, which becomes the
            // OKAdd name only after a successful commit.
            string result = string.Empty;
            statusCode = string.Empty;
            // Unlike the other write methods, statusMessage is set to empty here and not filled
            // from a state message, and this method starts no debug timer and writes no text log.
            statusMessage = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers the task inserts, the wait-list inserts and
                            // the card update, so all three kinds of change commit or roll back
                            // together.
                            businessDbHelper.BeginTransaction();
                            // Inserts every tPosDownTask entity in list order; a fresh manager is
                            // made for each one, all bound to the same business helper and
                            // transaction.
                            for (int i = 0; i < tPosDownTaskEntityLst.Count; i++)
                            {
                                var manager = new tPosDownTaskManager(businessDbHelper, userInfo);
                                manager.AddEntity(tPosDownTaskEntityLst[i]);
                            }

                            // Inserts the CardWaitDownList rows with CardWaitDownListManager on
                            // the same connection and transaction as the task rows.
                            for (int i = 0; i < CardWaitDownListEntityLst.Count; i++)
                            {
                                var manager = new CardWaitDownListManager(businessDbHelper, userInfo);
                                manager.AddEntity(CardWaitDownListEntityLst[i]);
                            }

                            var cardmanager = new cardManager(businessDbHelper, userInfo);
                            // Updates the card row from cardEntity; its affected-row count decides
                            // below whether the whole save is kept.
                            int updateCount = cardmanager.UpdateEntity(cardEntity);
                            // The audit entry is written before the count check, on the
                            // user-center connection, so it stays even when the save is rolled
                            // back below.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "挂失解挂", MethodBase.GetCurrentMethod(), "修改，Id（" + result + ")");
                            // Anything other than exactly one updated card row, such as 0 when no
                            // card matches, undoes all inserts and returns with statusCode still
                            // empty.
                            if (updateCount != 1)
                            {
                                // On this path the rollback and close happen here; the finally
                                // block below still runs on the return as well.
                                businessDbHelper.RollbackTransaction();
                                businessDbHelper.Close();
                                return result;
                            }
                            // Reached only when exactly one card row was updated; statusCode is
                            // set after the commit succeeds.
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the inserts, the card update or the commit rolls
                            // back the whole save before it is logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            // Returns string.Empty; whether the save was kept is told only by statusCode.
            return result;
        }
        #endregion
        #endregion
    }
}
