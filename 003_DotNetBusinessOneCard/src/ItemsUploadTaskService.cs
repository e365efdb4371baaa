/*
 * Exposes upload-task records as a WCF service with reads, paged reads, single-column reads and
 * writes, per-row updates, inserts, batch inserts and updates, and SetDeleted calls. Every public
 * method uses the same envelope: it starts a debug timer, writes a text log line, opens the
 * user-center database, then opens the business database and hands the work to an
 * ItemsUploadTaskManager (or to DbLogic for paging). Both helpers are closed afterwards and the
 * timer is ended. The business helper carries the data and any transaction. The user-center helper
 * only receives BaseLogManager audit entries and BaseExceptionManager exception records. Reads
 * write their audit entry before touching data, while most writes write it afterwards, so that
 * entry appears only when the write succeeded. Batch writes and SetProperty04/05 run inside a
 * business transaction that is rolled back on any exception.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;

    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the details of an unhandled exception into the
    /// fault sent to the client, so the exceptions rethrown by every catch block below reach
    /// callers with their messages. Deriving from MarshalByRefObject lets an instance be used
    /// across application domain boundaries through a proxy. The instance keeps no per-call state;
    /// each call builds its own helpers and manager.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class ItemsUploadTaskService : MarshalByRefObject, IItemsUploadTaskService, IItemsUploadTaskServiceAuto
    {
        /// <summary>
        /// Label written into every BaseLogManager audit entry and every text log line as the
        /// service name; nothing in this class reassigns it.
        /// </summary>
        private string serviceName = "ItemsUploadTask";
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo when an instance is constructed,
        /// because field initializers run then, so a later change in BaseSystemInfo is not seen by
        /// an existing instance. The database types, by contrast, are read from BaseSystemInfo on
        /// every call when the helpers are created.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Returns the rows whose fieldName column matches any entry of values, which the log line
        /// shows as an IN list. This overload always passes FieldSortCode as the sort, so the
        /// caller cannot choose the order here.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns the value EndDebug needs at the end. EndDebug is only reached on
            // the success path, because every catch below rethrows.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Runs before any connection is opened. A null userInfo throws NullReferenceException
            // here, and a null values array makes string.Join throw ArgumentNullException, so
            // neither reaches the database.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Placeholder only: the manager's result replaces it below, which is why the table
            // name is set again after the query.
            DataTable dt = new DataTable(ItemsUploadTaskEntity.TableName);
            // The user-center helper is created and opened first and wraps the business helper,
            // because the audit call and both exception handlers write through it. If its Open
            // throws, the business helper is never created.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so it is recorded even
                    // when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // A separate helper for the business database. The data work and any
                    // transaction belong to it alone, never to the user-center helper.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The manager is built per call around the already opened business
                            // helper and the caller's userInfo. It must not outlive this using
                            // block, because the helper is closed in the finally below.
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            dt = objLogic.GetDataTable(fieldName, values, ItemsUploadTaskEntity.FieldSortCode);
                            // The returned table is given the entity table name. A DataTable needs
                            // a non-empty TableName before it can be serialized, and this table is
                            // the reply of a WCF operation.
                            dt.TableName = ItemsUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side failures are recorded through the user-center helper
                            // and rethrown. The outer catch then receives the same exception and
                            // records it a second time.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs on both success and failure, and the enclosing using then
                            // disposes the helper.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // Catches failures of the user-center Open or audit call as well as exceptions
                    // rethrown from the inner block, so any failure ends up here before leaving
                    // the method.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    // The user-center helper is closed last, after every audit or exception record
                    // that uses it has been written.
                    userCenterDbHelper.Close();
                }
            }
            // EndDebug gets the StartDebug value only after both using blocks have closed and
            // disposed their helpers.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;

        }

        /// <summary>
        /// Free-form overload. selectField, whereSql and sort are passed to the manager exactly as
        /// given. A call such as GetDataTable(userInfo) with no other arguments binds to this
        /// overload, because the other two require fieldName/values or a parameter list. That call
        /// reaches the manager with null selectField and whereSql and a sort of FieldSortCode.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // whereSql is written into the text log as given. A null selectField, whereSql or sort
            // is rendered as empty text by string concatenation, so logging never throws on them.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, sort = "" becomes
            // FieldSortCode, while a non-empty sort such as "X desc" is kept unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ItemsUploadTaskEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(ItemsUploadTaskEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // As in the first overload, the audit entry comes before the query and
                    // survives a failed query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The manager receives the already defaulted sort, so it never sees an
                            // empty one from this path.
                            dt = objLogic.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = ItemsUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// Filters by a list of column/value pairs instead of a condition string.
        /// ConvertUtil.ParametersToString only renders the list for the log line; the list itself
        /// goes to the manager unchanged.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Uses the same fallback as the string overload, so both filtered forms order by
            // FieldSortCode when no sort is given.
            if (string.IsNullOrEmpty(sort))
            {
                sort = ItemsUploadTaskEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(ItemsUploadTaskEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The argument order differs from the string overload: selectField
                            // first, then the parameter list, then sort.
                            dt = objLogic.GetDataTable(selectField, parameters, sort);
                            dt.TableName = ItemsUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// Pages through the table with DbLogic.GetDataTableByPage directly rather than through a
        /// manager, passing the entity table name and FieldId as the key column. Unlike the
        /// GetDataTable overloads, sort is not defaulted, so an empty sort reaches DbLogic as is.
        /// pageIndex and pageSize are passed through without any range check here.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Logged before DbLogic runs, so recordCount is not part of this line. The page size
            // and group are also left out.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort+"，页："+pageIndex);
            DataTable dt = new DataTable(ItemsUploadTaskEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection); ;
                            // recordCount is assigned only by this call. Because every failure
                            // rethrows, a caller never observes it unassigned. group is forwarded
                            // unchanged together with selectField and whereSql.
                            dt = DbLogic.GetDataTableByPage(helper, out recordCount, ItemsUploadTaskEntity.TableName, ItemsUploadTaskEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = ItemsUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// Loads one entity by id through the manager. entity starts as null and is replaced only
        /// by the manager's return value.
        /// </summary>
        public ItemsUploadTaskEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            ItemsUploadTaskEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // No null check follows: whatever GetEntity returns for this id,
                            // including null, goes back to the caller unchanged.
                            entity = objLogic.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// The same as GetEntity, but the manager looks the entity up by its code instead of its
        /// id.
        /// </summary>
        public ItemsUploadTaskEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            ItemsUploadTaskEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // As with GetEntity, the manager's result is returned without a check,
                            // so a code that matches nothing is not turned into an error here.
                            entity = objLogic.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Returns the FieldId of the row whose FieldCode equals code. code is wrapped into a
        /// single-pair condition for the manager's GetProperty. result starts as null and is
        /// replaced only by the manager's value.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // GetProperty returns one string. If several rows share the code, the
                            // caller receives only that one value.
                            result = objLogic.GetProperty(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldCode, code), ItemsUploadTaskEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// The same lookup as GetIdByCode, but the target column is FieldName instead of FieldId.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The condition column is FieldCode and the returned column is
                            // FieldName; swapping either constant changes which lookup this method
                            // performs.
                            result = objLogic.GetProperty(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldCode, code), ItemsUploadTaskEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Returns FieldName for the row whose FieldId equals Id. It is the same call as
        /// GetProperty(userInfo, Id, FieldName).
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The condition is keyed on FieldId here, unlike the two code-based
                            // lookups above.
                            result = objLogic.GetProperty(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldId, Id), ItemsUploadTaskEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// Generic single-column read: targetField names the column to return, and the row is
        /// chosen by FieldId = id. GetNameById is this call with targetField fixed to FieldName.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // result has no initial value. The compiler accepts this because the only path that
            // reaches the return assigns it; every failure path rethrows.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager logicManager = new ItemsUploadTaskManager(helper, userInfo);
                            // targetField goes to the manager as given, so the caller decides
                            // which column's value comes back.
                            result = logicManager.GetProperty(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldId, id), targetField);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);

            return result;
        }

        /// <summary>
        /// Selects the row by any single column/value pair. The log line calls
        /// parameter.Value.ToString(), so a null Value throws NullReferenceException before any
        /// connection is opened.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager logicManager = new ItemsUploadTaskManager(helper, userInfo);
                            // The pair is passed through unchanged. The id- and code-based lookups
                            // above build this same kind of pair themselves before calling the
                            // manager.
                            result = logicManager.GetProperty(parameter, targetField);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

          /// <summary>
          /// Several column/value pairs form the condition. How they are combined is left to the
          /// manager; this method only logs and forwards them.
          /// </summary>
          public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager logicManager = new ItemsUploadTaskManager(helper, userInfo);
                            // As in the other GetProperty overloads, a single string comes back
                            // even if the condition matches more than one row.
                            result = logicManager.GetProperty(parameters, targetField);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;

        }

        /// <summary>
        /// Updates the columns named in parameters on the row with this id and returns the
        /// manager's count. Unlike the read methods, no audit entry is written before the work
        /// starts. A failed update therefore leaves only the exception record.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // result stays 0 unless SetProperty returns, and on failure the method throws instead
            // of returning it.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);

                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the stored row reflects the values as they were before this write.
                            string upLog = objLogic.GetUpdateLog(id, parameters);
                            result = objLogic.SetProperty(id, parameters);

                           
                            // The audit write sits after the update inside the same try, so an
                            // exception from SetProperty skips it and the entry appears only for
                            // updates that returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + upLog);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// First resolves the row's id through GetProperty on whereParameter, then updates by that
        /// id. Only the single id returned by the lookup is updated, even if several rows satisfy
        /// whereParameter.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // This ParametersToString call takes a single pair, while the update list uses the
            // list form.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The lookup and the update run on the same business helper; this
                            // method begins no transaction around them.
                            string id = objLogic.GetProperty(whereParameter, ItemsUploadTaskEntity.FieldId);
                            // The change description is produced for the resolved id before the
                            // write, as in SetProperty01.
                            string upLog = objLogic.GetUpdateLog(id, parameters);
                            result = objLogic.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + upLog);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Resolves every id matching whereParameters and updates each in turn, summing the counts.
        /// For example, three matching ids whose updates each return 1 give 3. An empty id array
        /// returns 0 and writes no audit entries.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // Unlike SetProperty04 and SetProperty05, no BeginTransaction
                            // surrounds this lookup and loop; each id's update is issued
                            // separately on the business helper.
                            string[] ids = objLogic.GetProperties(whereParameters, ItemsUploadTaskEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string upLog = objLogic.GetUpdateLog(id, parameters);
                                // Counts accumulate with +=, so the return value is the total
                                // across all ids rather than the last update's count.
                                result += objLogic.SetProperty(id, parameters);
                                // One audit entry per id, each written right after that id's
                                // update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + upLog);
                            }
                        }
                        catch (Exception ex)
                        {

                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Selects the ids whose column name matches any of values, then applies the single
        /// parameter to each row, all inside one business transaction. The return value is the sum
        /// of the per-id counts.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // string.Join is given an object array here; a null values array throws before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // update share it.
                            helper.BeginTransaction();
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The ids are resolved once, before the loop, so rows that match only
                            // after an update within this loop are not picked up.
                            string[] ids = objLogic.GetProperties(name, values, ItemsUploadTaskEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string upLog = objLogic.GetUpdateLog(id, parameter);
                                result += objLogic.SetProperty(id, parameter);
                                // These audit entries go through userCenterDbHelper, a separate
                                // helper from the one holding the transaction. A later rollback of
                                // helper does not remove entries already written for earlier ids.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + upLog);
                            }
                            // Commit happens only after every id has been updated and audited. An
                            // exception in any iteration skips it and leads to RollbackTransaction
                            // in the catch.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback comes before the exception is logged, so the business
                            // changes are undone whatever happens during logging.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// The same as SetProperty04 but with a list of column values to set. When name is the id
        /// column, the given values are used as ids directly.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // ids is filled by exactly one of the two branches below before the
                            // loop uses it.
                            string[] ids = null;
                            // Id shortcut: when name lowercases to "id", values are used directly
                            // as ids with no lookup. For example, name "ID" with values {5, "7",
                            // null} gives ids {"5", "7", null}. Any other name is resolved to ids
                            // through GetProperties first. A null name throws here, inside the
                            // transaction, and is rolled back.
                            if (name.ToLower() != "id")
                                ids = objLogic.GetProperties(name, values, ItemsUploadTaskEntity.FieldId);
                                else
                                 ids =  Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // The loop is the same whichever branch filled ids: for each id, the
                            // change description is built, the update runs and an audit entry is
                            // written.
                            foreach (string id in ids)
                            {
                                string upLog = objLogic.GetUpdateLog(id, parameters);
                                result += objLogic.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + upLog);
                            }
                            // As in SetProperty04, the commit follows the full loop, and audit
                            // entries already written stay even if the transaction is later rolled
                            // back.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Pairs ids with updateValues by position and sets updateField on each row to its own
        /// value. For example, ids {"a","b"} with updateValues {"x","y"} sets a's updateField to x
        /// and b's to y, and returns the sum of the two counts.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before anything else, so a null ids or
            // updateValues array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This start marker is written before the length check and before any update,
                    // so it appears even when the batch is rejected.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The length check runs before BeginTransaction, so a mismatch such as
                            // 3 ids against 2 values throws before any row changes. The exception
                            // is logged here and again by each catch it passes through.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            } 
                            // The transaction covers only the update loop; the length check above
                            // runs outside it.
                            helper.BeginTransaction();
                            // i advances with the foreach, so updateValues[i] always pairs with
                            // the current id, and the length check keeps it in range.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each update is a single pair of updateField and the paired
                                // value, with its change description taken before the write.
                                string upLog = objLogic.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += objLogic.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + upLog);
                                i += 1;
                            }
                            // Committed only after every pair is written; any failure rolls back
                            // all updates made in this loop.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// The same positional pairing as SetBatchProperties, but keyed by FieldCode and with no
        /// length check. If updateValues is shorter than codes, updateValues[i] throws
        /// IndexOutOfRangeException partway and the transaction is rolled back. Values beyond
        /// codes.Length are ignored.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in ("
                + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The transaction begins after the manager is built and before the
                            // first update; no reads happen outside it.
                            helper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition-based SetProperty, so rows are
                                // matched by code directly, with no id lookup and no GetUpdateLog.
                                // The count can cover every row carrying that code.
                                result += objLogic.SetProperty(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Without a change description, the audit entry records only the
                                // code, the field and the new value.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i += 1;
                            }
                            // Committed once after all codes; audit entries already written for
                            // earlier codes stay even if a later code fails.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// Returns targetField for each row whose fieldName matches any entry of values. A null
        /// values array throws in the log line before any connection opens.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // This is the manager call that SetProperty04, SetProperty05 and
                            // BatchSetDeleteByCodes use to turn values into ids, with FieldId as
                            // the target.
                            result = objLogic.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// List-condition form of GetProperties. SetProperty03 resolves its ids through the same
        /// manager method with FieldId as the target.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The returned array is passed back unchanged; its order and any
                            // duplicates are whatever the manager produces.
                            result = objLogic.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// Inserts one entity and returns the string that AddEntity yields, which is also logged as
        /// the new record's Id. statusMessage is assigned only on success; this compiles because
        /// every failure path throws instead of returning.
        /// </summary>
        public string Add(BaseUserInfo userInfo, ItemsUploadTaskEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is set to empty at the start, so it holds a known value before the try;
            // on success it is overwritten with OK.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // AddEntity runs without an explicit transaction here, unlike
                            // BatchAdd.
                            result = objLogic.AddEntity(entity);
                            // The enum's ToString yields the member name, and GetStateMessage
                            // turns that code into the message returned to the caller.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = objLogic.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and includes the
                            // returned id, so a failed insert leaves only the exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex1);
                    throw ex1;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Applies the entity's values to its stored row and returns UpdateEntity's count.
        /// statusCode is set to the name of StatusCode.OKUpdate, which differs from the OK code
        /// used by Add.
        /// </summary>
        public int Update(BaseUserInfo userInfo, ItemsUploadTaskEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so the value from GetUpdateLog is still available when the
            // audit text is built.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The change description is taken before UpdateEntity, so anything it
                            // reads from the stored row reflects the values before this update.
                            updateLog = objLogic.GetUpdateLog(entity);
                            result = objLogic.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objLogic.GetStateMessage(statusCode);
                            // Written only after UpdateEntity and the status assignments succeed,
                            // with the entity's Id and the change description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Applies the manager's SetDeleted to the record with this id and returns its count. The
        /// audit entry is written before the business database is opened, so it exists even if the
        /// call then fails. SetDeletedByCode, by contrast, writes its entry afterwards.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The manager's return value is passed back as is, so a caller can
                            // read 0 to mean no row was affected.
                            result = objLogic.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// The condition-based form of SetDeleted. Both the log line and the audit text call
        /// parameter.Value.ToString(), so a null Value throws NullReferenceException before any
        /// deletion is attempted.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The pair goes to the manager unchanged. SetDeletedByCode builds such
                            // a pair with FieldCode and calls the same manager method.
                            result = objLogic.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Multi-pair condition form of SetDeleted. The pairs are rendered once for the log line
        /// and once for the audit entry, both before any database work.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // No transaction is begun here; the whole condition is handled by a
                            // single manager call.
                            result = objLogic.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Wraps code as a FieldCode condition and reuses the manager's condition-based SetDeleted.
        /// It behaves like SetDeleted(userInfo, parameter), except that its audit entry comes after
        /// the call and is skipped when the call fails.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            result = objLogic.SetDeleted(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldCode, code));
                            // The audit records the code rather than any ids, since no id lookup
                            // happens here.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// Adds every entity in one transaction. result is overwritten on each iteration, so the
        /// return value is the id from the last AddEntity. An empty array returns string.Empty,
        /// still sets statusCode to OK and commits an empty transaction.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, ItemsUploadTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is opened before the manager is built, so every
                            // AddEntity call runs inside it.
                            helper.BeginTransaction();
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            foreach (ItemsUploadTaskEntity entity in entities)
                            {
                                result = objLogic.AddEntity(entity);
                                // Each added id gets its own audit entry through the user-center
                                // helper; a rollback of the business transaction does not remove
                                // these entries.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = objLogic.GetStateMessage(statusCode);
                            // statusCode and statusMessage are set before the commit. If
                            // CommitTransaction throws, the method throws and the caller never
                            // receives them.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
          /// <summary>
          /// Updates each entity in one transaction and returns the sum of the UpdateEntity counts.
          /// For example, two entities that each update one row return 2.
          /// </summary>
          public int BatchUpdate(BaseUserInfo userInfo, ItemsUploadTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            helper.BeginTransaction();
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            foreach (ItemsUploadTaskEntity entity in entities)
                            {
                                // The change description is taken before each UpdateEntity, as in
                                // Update.
                                string upLog = objLogic.GetUpdateLog(entity);
                                result += objLogic.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id  + "，" + upLog ) ;
                            }
                            // The status is set once after the loop, not once per entity, and only
                            // if every update succeeded.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = objLogic.GetStateMessage(statusCode);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update made in this batch; audit entries written
                            // for entities before the failing one remain in the user-center
                            // database.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Passes the whole ids array to the manager's SetDeleted in one call inside a transaction
        /// rather than looping here. The audit entry listing all ids is written before the business
        /// database is opened.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // A null ids array makes string.Join throw here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            helper.BeginTransaction();
                            // A single call for all ids, so result is the manager's total count
                            // rather than a sum built in this method.
                            result = objLogic.SetDeleted(ids);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// Translates codes to ids with GetProperties on FieldCode, then applies the same array
        /// SetDeleted that BatchSetDelete uses.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            ItemsUploadTaskManager objLogic = new ItemsUploadTaskManager(helper, userInfo);
                            // The lookup runs before BeginTransaction, so only the SetDeleted call
                            // is inside the transaction.
                            ids = objLogic.GetProperties(ItemsUploadTaskEntity.FieldCode, codes, ItemsUploadTaskEntity.FieldId);
                            helper.BeginTransaction();
                            // The resolved ids, not the codes, are what the manager's SetDeleted
                            // receives.
                            result = objLogic.SetDeleted(ids);
                            helper.CommitTransaction();
                            // Written after the commit, and it lists the ids returned by the
                            // lookup rather than the codes. A failure anywhere earlier skips this
                            // entry entirely.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            helper.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
