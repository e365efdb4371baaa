/*
 * Serves room-use-plan rows from a business database and runs multi-table hotel, rental and refund
 * operations there, while a separate user-center database receives audit and exception records.
 * Each method gets two IDbHelper instances from DbHelperFactory. It opens the user-center one,
 * opens the business one inside it, passes the business helper to manager objects, and closes both
 * in finally blocks, inner first. Single-table methods add StartDebug/EndDebug timing, a LogUtil
 * text line and a BaseLogManager audit entry. Multi-table methods run their writes in one business
 * transaction and set statusCode only after CommitTransaction; on an early return or a thrown
 * exception it stays empty, and statusMessage may carry the reason.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;

using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    ///tRoomUsePlan
    /// </summary>	
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUsePlanService : MarshalByRefObject, ItRoomUsePlanService, ItRoomUsePlanServiceAuto
    {
        /// <summary>
        /// Passed as the service name to every BaseLogManager.Instance.Add call and written into
        /// most LogUtil lines, so every audit entry from this class carries the same label.
        /// </summary>
        private string serviceName = "tRoomUsePlan";
        /// <summary>
        /// Copied from BaseSystemInfo when the field initializer runs, once per service instance.
        /// If BaseSystemInfo's value is reassigned later, an existing instance keeps the string it
        /// captured. This connection only serves the audit and exception records.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// The business-data connection string, captured the same way as the one above. Every
        /// entity read or write, and every raw SQL statement in this class, goes through a helper
        /// opened with it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Does nothing itself. The field initializers above run first, so each new instance holds
        /// the connection strings current at construction time.
        /// </summary>
        public tRoomUsePlanService()
        {

        }
        /// <summary>
        /// 获取数据表01
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches any entry of values, ordered by the
            // entity's sort-code column. For example, fieldName "Code" with values {"A1","B2"}
            // yields the rows coded A1 or B2. The timing value from StartDebug reaches EndDebug
            // only on the success path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws on a null values array. A null there therefore fails on this
            // line, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Pre-created with the entity table name so the variable is never null. On success,
            // the manager's table replaces it.
            DataTable result = new DataTable(tRoomUsePlanEntity.TableName);
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the business one. Both the audit
                    // entry and any exception record are written through it, including a failure
                    // to open the business connection below.
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the query runs, so the read is recorded
                    // even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);

                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The manager runs the match against values; passing FieldSortCode
                            // fixes the row order, so repeated calls return rows in the same
                            // sequence.
                            result = tRoomUsePlanProvider.GetDataTable(fieldName, values, tRoomUsePlanEntity.FieldSortCode);
                            // Reset after the call, so the returned table always carries the
                            // entity table name whatever name the manager gave it.
                            result.TableName = tRoomUsePlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Inner failures are recorded through the still-open user-center
                            // helper and rethrown. The outer catch then receives the same
                            // exception and records it a second time.
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs whether the query succeeded or threw. The using block then
                            // disposes the helper.
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection, from the audit
                    // write, and anything rethrown by the inner block.
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            // Reached only when nothing escaped the blocks above, so a failed call produces no
            // EndDebug timing record.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows selected by a free-form selectField and whereSql, which pass through
            // unchanged to the manager. A null or empty sort falls back to the sort-code column.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // With this default, callers may omit sort and still get a stable order. A non-empty
            // sort replaces the default completely.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUsePlanEntity.FieldSortCode;
            }

            DataTable result = new DataTable(tRoomUsePlanEntity.TableName);
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // A null selectField or whereSql is handed on as null; what the
                            // manager does with it decides the column list and filter.
                            result = tRoomUsePlanProvider.GetDataTable(selectField, whereSql, sort);
                            // As in the other table reads, the name is forced back to the entity
                            // table name after the manager call.
                            result.TableName = tRoomUsePlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 获取数据表03
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Like the previous overload, except the filter is a list of column/value pairs rather
            // than SQL text. The same sort-code default applies when sort is empty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the pairs only for this text log; the query itself
            // receives the list unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUsePlanEntity.FieldSortCode;
            }

            DataTable result = new DataTable(tRoomUsePlanEntity.TableName);
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The manager's argument order is selectField, parameters, sort, which
                            // differs from this method's public order where parameters comes
                            // first.
                            result = tRoomUsePlanProvider.GetDataTable(selectField, parameters, sort);
                            result.TableName = tRoomUsePlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the plain table reads, no default is applied to sort here. The caller's sort
            // string reaches the pager exactly as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable result = new DataTable(tRoomUsePlanEntity.TableName);
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before paging starts, so the request is recorded
                    // even when the page query fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // Paging bypasses tRoomUsePlanManager and calls DbLogic directly with
                            // the table name and the Id column as the key. recordCount is assigned
                            // through that call's out parameter, which is why the method can
                            // return it only on the success path.
                            result = DbLogic.GetDataTableByPage(businessDBHelper, out recordCount, tRoomUsePlanEntity.TableName, tRoomUsePlanEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            result.TableName = tRoomUsePlanEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// 取实体01
        /// </summary>
        public tRoomUsePlanEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager. The audit entry is written
            // before the read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and becomes whatever the manager's GetEntity returns, including null
            // if the manager returns null for an unknown id.
            tRoomUsePlanEntity result = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // id is forwarded untouched; this method does no validation or
                            // trimming of its own.
                            result = tRoomUsePlanProvider.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取实体 Code
        /// </summary>
        public tRoomUsePlanEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the manager looks the row up by its Code column instead
            // of its Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRoomUsePlanEntity result = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // code is forwarded as given, so matching follows whatever comparison
                            // the manager and the database apply to the Code column.
                            result = tRoomUsePlanProvider.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取 Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the Id of the row whose Code equals code, using the generic one-condition
            // GetProperty.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The compiler accepts this because the only path that skips
            // the assignment below ends in a throw.
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The pair (FieldCode, code) is the filter and FieldId is the column
                            // read back. For example, code "R01" returns the Id stored on the row
                            // whose Code is R01.
                            result = tRoomUsePlanProvider.GetProperty(new KeyValuePair<string, object>(tRoomUsePlanEntity.FieldCode, code), tRoomUsePlanEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取 Name
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Returns the Name column of the row whose Code equals code, through the same
            // one-condition lookup as GetIdByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // Only the target column differs from GetIdByCode: FieldName is read
                            // instead of FieldId.
                            result = tRoomUsePlanProvider.GetProperty(new KeyValuePair<string, object>(tRoomUsePlanEntity.FieldCode, code), tRoomUsePlanEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取 Name
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Returns the Name column for a primary key. The parameter name Id is capitalised
            // here, unlike the other methods.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // Filters on FieldId and reads FieldName, so this is the one-condition
                            // lookup with both columns taken from the entity constants.
                            result = tRoomUsePlanProvider.GetProperty(new KeyValuePair<string, object>(tRoomUsePlanEntity.FieldId, Id), tRoomUsePlanEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性01
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads any single column, named by targetField, from the row with the given id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // id is wrapped into a (FieldId, id) pair, so this overload is a
                            // shorthand for GetProperty02 with the key fixed to the Id column.
                            // targetField is a raw column name passed straight through.
                            result = tRoomUsePlanProvider.GetProperty(new KeyValuePair<string, object>(tRoomUsePlanEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column from the row matched by a single column/value condition chosen by
            // the caller.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called for the log, so a null Value throws here,
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The pair is forwarded as-is, so its Key must name a column the
                            // manager can filter on.
                            result = tRoomUsePlanProvider.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column using several column/value conditions at once, all passed to the
            // manager in one list.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // Every pair in parameters is handed over together, so the result
                            // comes from rows meeting the whole set of conditions as the manager
                            // combines them.
                            result = tRoomUsePlanProvider.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据id设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Writes several column values onto the row with the given id. Write methods record
            // their audit entry after the write rather than before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written at this point, so a call
                    // that fails leaves no audit record of the attempted change.
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);

                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The change description is built before SetProperty runs, so any
                            // comparison it makes against the stored row happens before that row
                            // changes.
                            string updateLog = tRoomUsePlanProvider.GetUpdateLog(id, parameters);
                            // The manager's return value for this write becomes the method's
                            // return value unchanged.
                            result = tRoomUsePlanProvider.SetProperty(id, parameters);
                            // The audit text combines the id with the description built before the
                            // write.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据where条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the row found by one condition: the condition is first resolved to an Id,
            // then the update is made by that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // GetProperty yields one Id string, so only the row with that Id is
                            // updated, and that same Id labels the audit entry.
                            string id = tRoomUsePlanProvider.GetProperty(whereParameter, tRoomUsePlanEntity.FieldId);
                            string updateLog = tRoomUsePlanProvider.GetUpdateLog(id, parameters);
                            // Runs without a transaction; the lookup and the update are separate
                            // statements on the business connection.
                            result = tRoomUsePlanProvider.SetProperty(id, parameters);

                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据where条件设置列值
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row meeting a list of conditions: it collects their Ids, then updates
            // each one and records one audit entry per Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The conditions are applied once to find all matching Ids; the
                            // updates below work only from this array.
                            string[] ids = tRoomUsePlanProvider.GetProperties(whereParameters, tRoomUsePlanEntity.FieldId);

                            // No transaction is opened, so each update stands alone. If one in the
                            // middle throws, the earlier ids stay updated.
                            foreach (string id in ids)
                            {
                                string updateLog = tRoomUsePlanProvider.GetUpdateLog(id, parameters);
                                // Results are summed. For example, three ids each reporting 1
                                // return 3. When no rows match, the loop is skipped and 0 is
                                // returned.
                                result += tRoomUsePlanProvider.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column/value pair on every row whose name column matches an entry of
            // values, all inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on an object array calls ToString on each element, so values is logged
            // as text. A null values array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // Unlike SetProperty03, the lookup and all updates share one
                            // transaction, so a failure on any id undoes every update made in this
                            // call.
                            businessDBHelper.BeginTransaction();
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // name is a column name and values its accepted values; the Id of each
                            // matching row is returned.
                            string[] ids = tRoomUsePlanProvider.GetProperties(name, values, tRoomUsePlanEntity.FieldId);

                            foreach (string id in ids)
                            {
                                // Uses the single-pair overloads of GetUpdateLog and SetProperty,
                                // one column per id.
                                string updateLog = tRoomUsePlanProvider.GetUpdateLog(id, parameter);
                                result += tRoomUsePlanProvider.SetProperty(id, parameter);

                                // Audit entries go through the user-center helper, which is
                                // outside the business transaction. A later rollback therefore
                                // leaves these entries in place.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every business write of this call before recording and
                            // rethrowing the exception.
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04 but with several column/value pairs per row, and the condition
            // column may be the Id column itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // The transaction starts before the lookup, so the id resolution and
                            // every update run inside it.
                            businessDBHelper.BeginTransaction();
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            string[] ids = null;
                            // A name equal to "id" in any letter case, such as "ID" or "Id", skips
                            // the lookup and treats values as the ids themselves. Any other column
                            // name is resolved to ids through GetProperties. A null name throws on
                            // ToLower.
                            if (name.ToLower() != "id")
                                ids = tRoomUsePlanProvider.GetProperties(name, values, tRoomUsePlanEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            foreach (string id in ids)
                            {
                                string updateLog = tRoomUsePlanProvider.GetUpdateLog(id, parameters);
                                // The per-id results are summed into the return value, as in the
                                // other multi-row overloads.
                                result += tRoomUsePlanProvider.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Writes a different value of the same column onto each id, pairing ids and
            // updateValues by position inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    // The start entry is written before validation, so even a call rejected for
                    // mismatched lengths leaves an audit record.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // Both arrays must be the same length. For example, 3 ids with 2
                            // values are rejected here before any write is made.
                            if (!(ids.Length == updateValues.Length))
                            {
                                Exception error = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is recorded here, and again by the catch below once
                                // the throw reaches it.
                                BaseExceptionManager.LogException(userCenterDBHelper, userInfo, error);
                                throw error;
                            }

                            // The transaction begins only after validation has passed.
                            businessDBHelper.BeginTransaction();
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // i keeps the positions aligned. For ids {"a","b"} and values
                                // {"1","2"}, row a gets updateField = 1 and row b gets updateField
                                // = 2.
                                string updateLog = tRoomUsePlanProvider.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tRoomUsePlanProvider.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 批量更新(通过Code，对应php接口)
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Writes a different value of one column per Code, pairing codes with updateValues by
            // position in one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Neither array may be null, because string.Join throws on a null array.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);

                            // There is no length check before the loop. If updateValues is shorter
                            // than codes, indexing it throws IndexOutOfRangeException and every
                            // write of this call is rolled back. Extra values are ignored.
                            businessDBHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Uses the manager's condition-based SetProperty, so every row
                                // with that Code receives the value. No change description is
                                // built.
                                result += tRoomUsePlanProvider.SetProperty(new KeyValuePair<string, object>(tRoomUsePlanEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records code, field and new value directly
                                // instead of a generated change description.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取多属性01
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of every row whose fieldName is one of values, as a
            // string array. The audit entry precedes the read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);

                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // All three arguments go to the manager unchanged; the array's length
                            // and order are whatever the manager returns.
                            result = tRoomUsePlanProvider.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 读数据列01
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns the targetField value of every row meeting all the given column/value
            // conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);

                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // Same manager overload used by SetProperty03 to collect ids, here
                            // with a caller-chosen target column.
                            result = tRoomUsePlanProvider.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增实体
        /// </summary>
        public string Add(BaseUserInfo userInfo, tRoomUsePlanEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the new row's id. The status outputs describe the
            // result.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode starts empty and stays so if AddEntity throws. statusMessage is assigned
            // only on success, which compiles because every other path throws.
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // AddEntity returns the new id as a string; it is both the method's
                            // return value and part of the audit text.
                            result = tRoomUsePlanProvider.AddEntity(entity);
                            // Set only after the insert returned; statusMessage is then looked up
                            // from this code through the manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tRoomUsePlanProvider.GetStateMessage(statusCode);
                            // The audit is written after the insert, so it can include the id just
                            // generated.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        public int Update(BaseUserInfo userInfo, tRoomUsePlanEntity entity, out string statusCode, out string statusMessage)
        {
            // Replaces a stored entity with the given one and records which values changed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The change description is taken before UpdateEntity writes, so it is
                            // computed while the stored row is still unchanged.
                            updateLog = tRoomUsePlanProvider.GetUpdateLog(entity);
                            // UpdateEntity's return becomes the method result. Nothing here checks
                            // that it is non-zero before reporting OKUpdate.
                            result = tRoomUsePlanProvider.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUsePlanProvider.GetStateMessage(statusCode);
                            // The audit entry names the entity's Id along with the description
                            // captured before the write.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks one row by id through the manager's SetDeleted. The audit entry comes before
            // the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    // Written before the business connection opens, so the request is recorded
                    // even if it later fails.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // Passes false as the second argument, the same value used by the
                            // other id-based delete calls here.
                            result = tRoomUsePlanProvider.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks the rows matching one column/value condition, with an audit entry written
            // first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated here and again for the audit text, so a null
            // Value throws before any write.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The single pair is wrapped in a one-element array to use the
                            // manager's condition-based SetDeleted.
                            result = tRoomUsePlanProvider.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks the rows matching a list of column/value conditions, with the list also
            // rendered into the audit text.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The list overload is called with false as its second argument,
                            // unlike the array overload used by SetDeleted02.
                            result = tRoomUsePlanProvider.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks every row with the given Code, with the audit entry written only after the
            // write succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // A one-element condition array on FieldCode, so all rows sharing that
                            // Code are affected, not just the first.
                            result = tRoomUsePlanProvider.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUsePlanEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增多个实体
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUsePlanEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts an array of entities in one transaction. Any failure rolls back every insert
            // of the call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            // The transaction starts before the manager is built, so every
                            // AddEntity below runs inside it.
                            businessDBHelper.BeginTransaction();
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            foreach (tRoomUsePlanEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the id of the last entity added. An empty array skips the loop
                                // and returns an empty string while still reporting OKAdd.
                                result = tRoomUsePlanProvider.AddEntity(entity);
                                // One audit entry per insert, written through the user-center
                                // helper outside the business transaction, so a rollback leaves
                                // these entries.
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            // The status outputs are filled before CommitTransaction; if the
                            // commit throws, the exception still propagates to the caller.
                            statusMessage = tRoomUsePlanProvider.GetStateMessage(statusCode);
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新多个实体
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUsePlanEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates an array of entities in one transaction and returns the sum of the manager's
            // results.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Reused for each entity and overwritten every pass. Each audit entry
                            // gets the description of its own entity.
                            string updateLog = string.Empty;
                            businessDBHelper.Open(BusinessDbConnection);
                            businessDBHelper.BeginTransaction();
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            foreach (tRoomUsePlanEntity entity in entities)
                            {
                                updateLog = tRoomUsePlanProvider.GetUpdateLog(entity);
                                // Summed across entities. For example, two entities each reporting
                                // 1 return 2, and an empty array returns 0.
                                result += tRoomUsePlanProvider.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tRoomUsePlanProvider.GetStateMessage(statusCode);
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量物理删除
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given ids in one SetDeleted call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join fails on a null ids array, so the method throws before opening any
            // connection.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    // The audit entry lists every requested id and is written before the write is
                    // attempted.
                    BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            businessDBHelper.BeginTransaction();
                            // A single array call, so the manager handles all ids together; its
                            // return is passed through unchanged.
                            result = tRoomUsePlanProvider.SetDeleted(ids, false);
                            businessDBHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量物理删除
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids and then marks those ids, committing before the audit entry is
            // written.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the connection blocks, but only read inside them.
            string[] ids = null;
            using (IDbHelper userCenterDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDBHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDBHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDBHelper.Open(BusinessDbConnection);
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDBHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it is not part of the
                            // transaction. Codes that match no row add no id.
                            ids = tRoomUsePlanProvider.GetProperties(tRoomUsePlanEntity.FieldCode, codes, tRoomUsePlanEntity.FieldId);
                            businessDBHelper.BeginTransaction();
                            result = tRoomUsePlanProvider.SetDeleted(ids, false);
                            businessDBHelper.CommitTransaction();
                            // Written after the commit and lists the resolved ids rather than the
                            // codes, so the entry shows the rows actually marked.
                            BaseLogManager.Instance.Add(userCenterDBHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDBHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDBHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDBHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDBHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 续住
        /// </summary>
        public string XuZuRoom(BaseUserInfo userInfo, HotelLogin HotelLogin, out string statusCode, out string statusMessage)
        {
            // Applies a stay-extension batch carried by HotelLogin in one transaction, with no
            // debug timing, text log or audit entry. result is never assigned, so success is
            // signalled only through statusCode.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Five steps share this transaction in a fixed order: calendar
                            // updates, plan inserts or updates, detail inserts, card inserts, then
                            // the raw SQL list. A failure in any step undoes all earlier steps.
                            businessDbHelper.BeginTransaction();
                           
                            //批量更新推送的日历
                            foreach (tRoomUseInDateEntity item in HotelLogin.房间日历)
                            {
                                // A new manager is created per item, but all of them share the
                                // business helper and therefore its open transaction.
                                tRoomUseInDateManager m = new tRoomUseInDateManager(businessDbHelper, userInfo);
                                m.Update(item);
                            }
                            //批量更新推送的入住计划
                            foreach (tRoomUsePlanEntity item in HotelLogin.入住计划)
                            {
                                tRoomUsePlanManager m = new tRoomUsePlanManager(businessDbHelper, userInfo);
                                // A plan with a null or empty Id is treated as new.
                                if (string.IsNullOrEmpty(item.Id))
                                {
                                    // The Id is copied from Code before inserting. For example,
                                    // Code "P7" gives Id "P7", so the row's Id and Code match.
                                    item.Id = item.Code;
                                    m.Add(item);
                                }
                                else
                                {
                                    // A plan that already has an Id is updated in place.
                                    m.Update(item);
                                }
                            }
                            //批量保存推送的清单
                            foreach (tRoomUseInDetailEntity item in HotelLogin.清单明细)
                            {
                                tRoomUseInDetailManager m = new tRoomUseInDetailManager(businessDbHelper, userInfo);
                                // Detail rows are always inserted, never updated; sending the same
                                // item twice inserts it twice.
                                m.Add(item);
                                
                            }
                            //批量保存推送的发卡
                            foreach (tRoomLoginCardEntity item in HotelLogin.房卡发行)
                            {
                                tRoomLoginCardManager m = new tRoomLoginCardManager(businessDbHelper, userInfo);
                                m.Add(item);
                            }
                            // The statements in 批量更新 run as given, in list order. Their
                            // affected-row counts are not checked, so a statement that touches
                            // nothing does not stop the batch.
                            for (int i = 0; i < HotelLogin.批量更新.Count; i++)
                            {
                                businessDbHelper.ExecuteNonQuery(HotelLogin.批量更新[i]);
                            }
                            businessDbHelper.CommitTransaction();
                            // Set only after the commit returns, so an empty statusCode means the
                            // batch did not complete.
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back if the helper still reports an open transaction, then
                            // rethrows. Unlike the single-table methods, no exception record is
                            // written to the user-center database.
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // Any transaction the helper still reports as open when leaving is
                            // rolled back here, and the retry message is set.
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows without recording; the user-center connection in this method is
                    // only opened and closed.
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 退房
        /// </summary>
        public string BackRoom(BaseUserInfo userInfo, List<tRoomUsePlanEntity> tRoomUsePlanEntityLst,  tRoomUseInMainEntity tRoomUseInMainEntity, List<string> 批量更新, out string statusCode, out string statusMessage)
        {
            // Applies a room checkout: modified plans, then the main record, then the calendar
            // SQL, all in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();                           
                          
                            //批量更新经过修改的入住计划
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDbHelper, userInfo);
                            // Each plan goes through the manager's Update, the same call XuZuRoom
                            // uses for existing plans.
                            foreach (tRoomUsePlanEntity entity in tRoomUsePlanEntityLst)
                                tRoomUsePlanProvider.Update(entity);

                            // The main record is updated after all plans, and the raw SQL runs
                            // last.
                            tRoomUseInMainManager tRoomUseInMainProvider = new tRoomUseInMainManager(businessDbHelper, userInfo);
                            //更新主表
                            tRoomUseInMainProvider.Update(tRoomUseInMainEntity);
                            //重新计算房间日历
                            for (int i = 0; i < 批量更新.Count; i++)
                            {
                                // Because these statements come after the entity updates, they see
                                // the rows changed above within the same transaction. Row counts
                                // are ignored.
                                businessDbHelper.ExecuteNonQuery(批量更新[i]);
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Writes back a rental record, its detail rows and its list rows in one transaction.
        /// Nothing is inserted, and result is returned empty even on success.
        /// </summary>
        public string RentBack(BaseUserInfo userInfo, RentRecordEntity RentRecordEntity, List<RentRecordDetailEntity> RentRecordDetailEntityLst, List<RentRecordListEntity> RentRecordListEntityLstUpdate, out string statusCode, out string statusMessage)
        {
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            RentRecordManager RentRecordProvider = new RentRecordManager(businessDbHelper, userInfo);
                            // The record is updated first. An exception from any of the later
                            // detail or list updates rolls this back with them.
                            RentRecordProvider.Update(RentRecordEntity);

                            RentRecordDetailManager RentRecordDetailProvider = new RentRecordDetailManager(businessDbHelper, userInfo);
                            foreach (RentRecordDetailEntity entity in RentRecordDetailEntityLst)
                                RentRecordDetailProvider.Update(entity);
                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);

                            // List rows are updated last, one manager call per entity.
                            foreach (RentRecordListEntity entity in RentRecordListEntityLstUpdate)
                                RentRecordListProvider.Update(entity);

                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Processes a rental return described by Rent_Back: coupon records, an optional refund
        /// bill with its linked records, the rental record and its rows, then raw SQL, all in one
        /// transaction.
        /// </summary>
        public string RentBack(BaseUserInfo userInfo, Rent_Back Rent_Back,  out string statusCode, out string statusMessage)
        {
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            //优惠券记录
                            TicketZLYHRecordManager TicketZLYHRecordProvider = new TicketZLYHRecordManager(businessDbHelper, userInfo);
                            // Coupon records are added first, whatever the refund amount is.
                            foreach (TicketZLYHRecordEntity entity in Rent_Back.优惠票号)
                            {
                                TicketZLYHRecordProvider.Add(entity);
                            }

                            // The refund bill and its linked records are created only when 退款金额 is
                            // above zero and a bill entity is supplied. An amount of 0 skips all
                            // of them and leaves BackMoneyOrderno as the caller set it.
                            if (Rent_Back.退款金额 > 0)
                            {
                                if (Rent_Back.tpaidformainEntity != null)
                                {
                                    tpaidformainManager tpaidformainProvider = new tpaidformainManager(businessDbHelper, userInfo);
                                    // The id string returned by Add is converted to an int, and
                                    // the same number links every record created below back to
                                    // this bill.
                                    string tpaidformainEntityId = tpaidformainProvider.Add(Rent_Back.tpaidformainEntity);
                                    // The bill number is written onto the rental record in memory;
                                    // it reaches the database when that record is updated further
                                    // down.
                                    Rent_Back.RentRecordEntity.BackMoneyOrderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);

                                    if (Rent_Back.cardEntity != null)
                                    {
                                        cardManager cardProvider = new cardManager(businessDbHelper, userInfo);
                                        // The card, when present, is stamped with the bill number
                                        // before its update.
                                        Rent_Back.cardEntity.BackTicketOrderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                        cardProvider.Update(Rent_Back.cardEntity);
                                    }
                                    if (Rent_Back.tbackticketEntity != null)
                                    {
                                        tbackticketManager tbackticketProvider = new tbackticketManager(businessDbHelper, userInfo);
                                        // The back-ticket record, when present, takes the bill
                                        // number as its OperateID before insertion.
                                        Rent_Back.tbackticketEntity.OperateID = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                        tbackticketProvider.Add(Rent_Back.tbackticketEntity);
                                    }

                                    foreach (Rent_BackMoneyPayway bmp in Rent_Back.退款方式)
                                    {
                                        ticketpaywayManager ticketpaywayProvider = new ticketpaywayManager(businessDbHelper, userInfo);

                                        // Each refund way is linked to the bill before insertion.
                                        bmp.ticketpaywayEntity.Orderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);

                                        string ticketpaywayEntityId = ticketpaywayProvider.Add(bmp.ticketpaywayEntity);
                                        if (bmp.tPayInfoEntity != null)
                                        {
                                            tPayInfoManager tPayInfoProvider = new tPayInfoManager(businessDbHelper, userInfo);
                                            // The payment detail is linked to both the payway row
                                            // just inserted (Payid) and the refund bill (Orderno).
                                            bmp.tPayInfoEntity.Payid = DotNet.Utilities.ConvertUtil.ToInt32(ticketpaywayEntityId);
                                            bmp.tPayInfoEntity.Orderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                            tPayInfoProvider.Add(bmp.tPayInfoEntity);
                                        }
                                    }
                                }
                            }

                            RentRecordManager RentRecordProvider = new RentRecordManager(businessDbHelper, userInfo);
                            //更新押金单作废
                            Rent_Back.RentRecordEntity.BackBillOrderno = 0;
                            RentRecordProvider.Update(Rent_Back.RentRecordEntity);

                            RentRecordDetailManager RentRecordDetailProvider = new RentRecordDetailManager(businessDbHelper, userInfo);
                            foreach (RentRecordDetailEntity entity in Rent_Back.RentRecordDetailEntityLst)
                                RentRecordDetailProvider.Update(entity);

                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);
                            foreach (RentRecordListEntity entity in Rent_Back.RentRecordListEntityLstUpdate)
                                RentRecordListProvider.Update(entity);
                            // The raw statements in 更新Sql run last, after all entity writes, and
                            // their row counts are not checked.
                            for (int i = 0; i < Rent_Back.更新Sql.Count; i++)
                            {
                                businessDbHelper.ExecuteNonQuery(Rent_Back.更新Sql[i]);
                            }



                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Adds rental list rows and an optional coupon-use row, then runs balance SQL that must
        /// each change at least one row. Otherwise everything is rolled back.
        /// </summary>
        public string RentInTicket(BaseUserInfo userInfo, List<RentRecordListEntity> RentRecordListEntityLst, List<string> UpdateLst, ticketmoneyListEntity ticketmoneyListEntity, out string statusCode, out string statusMessage)
        {
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            //保存租赁记录
                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);
                            // Each rental list entity is inserted; none are updated here.
                            foreach (RentRecordListEntity entity in RentRecordListEntityLst)
                            {
                                RentRecordListProvider.Add(entity);
                            }

                            //另外更新租赁余额
                            //保存优惠券使用
                            if (ticketmoneyListEntity != null)
                            {
                                // The coupon-use row is inserted only when an entity is supplied;
                                // null skips it.
                                ticketmoneyListManager ticketmoneyListProvider = new ticketmoneyListManager(businessDbHelper, userInfo);
                                ticketmoneyListProvider.Add(ticketmoneyListEntity);
                            }
                            foreach (string sql in UpdateLst)
                            {
                                // The first statement affecting fewer than one row rolls back all
                                // inserts above and returns with statusCode still empty. For
                                // example, if the second of three statements returns 0, the third
                                // never runs.
                                if (businessDbHelper.ExecuteNonQuery(sql) < 1)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "扣租赁余额失败";
                                    // The early return still passes through the finally blocks,
                                    // which close both helpers.
                                    return result;
                                }
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels a rental: updates one list row, optionally adds a coupon-use row, then runs
        /// balance SQL under the same at-least-one-row rule as RentInTicket.
        /// </summary>
        public string RentCancel(BaseUserInfo userInfo, RentRecordListEntity RentRecordListEntity, List<string> UpdateLst, ticketmoneyListEntity ticketmoneyListEntity,out string statusCode, out string statusMessage)
        {
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            //保存租赁记录
                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);
                            // The single list entity is updated rather than inserted, which is the
                            // main difference from RentInTicket.
                            RentRecordListProvider.Update(RentRecordListEntity);

                            //另外更新租赁余额
                            //保存优惠券使用
                            if (ticketmoneyListEntity != null)
                            {
                                ticketmoneyListManager ticketmoneyListProvider = new ticketmoneyListManager(businessDbHelper, userInfo);
                                ticketmoneyListProvider.Add(ticketmoneyListEntity);
                            }
                            foreach (string sql in UpdateLst)
                            {
                                // A statement that changes no rows aborts the whole cancellation
                                // with the same message used by RentInTicket.
                                if (businessDbHelper.ExecuteNonQuery(sql) < 1)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "扣租赁余额失败";
                                    return result;
                                }
                            }
                            businessDbHelper.CommitTransaction();
                            // Reports OKUpdate, whereas RentInTicket reports OKAdd.
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns several rental list rows and adds one coupon-use row per supplied entity, then
        /// checks each balance statement changed at least one row.
        /// </summary>
        public string RentBackInTicket(BaseUserInfo userInfo, List<RentRecordListEntity> RentRecordListEntityLst, List<string> UpdateLst, List<ticketmoneyListEntity> ticketmoneyListEntityLst, out string statusCode, out string statusMessage)
        {
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            //保存租赁记录
                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);
                            foreach (RentRecordListEntity entity in RentRecordListEntityLst)
                            {
                                // Every entity in the list is updated; an empty list skips this
                                // step.
                                RentRecordListProvider.Update(entity);
                            }

                            //另外更新租赁余额
                            //保存优惠券使用
                            foreach (ticketmoneyListEntity entity in ticketmoneyListEntityLst)
                            {
                                // Unlike RentInTicket, there is no null check: the list itself
                                // must not be null. Each element gets its own manager on the
                                // shared helper.
                                ticketmoneyListManager ticketmoneyListProvider = new ticketmoneyListManager(businessDbHelper, userInfo);
                                ticketmoneyListProvider.Add(entity);
                            }


                            foreach (string sql in UpdateLst)
                            {
                                // Same guard as the other rental methods: a zero-row statement
                                // rolls back every update and insert made above.
                                if (businessDbHelper.ExecuteNonQuery(sql) < 1)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "扣租赁余额失败";
                                    return result;
                                }
                            }

                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Updates rental list rows and adds 押金 to the card's deposit, in one transaction.
        /// </summary>
        public string RentBack(BaseUserInfo userInfo, cardEntity cardEntity, List<RentRecordListEntity> RentRecordListEntityLstUpdate,   decimal 押金, out string statusCode, out string statusMessage)
        {
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();                     

                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);

                            // List rows are updated before the deposit change, and both are undone
                            // together on failure.
                            foreach (RentRecordListEntity entity in RentRecordListEntityLstUpdate)
                                RentRecordListProvider.Update(entity);

                            // The amount and card Id are written into the SQL text. For example, a
                            // stored Yajin of 100 and 押金 of 50 leave 150. A negative 押金 lowers the
                            // deposit. The row count is not checked.
                            businessDbHelper.ExecuteNonQuery("update card set Yajin=Yajin+" + 押金 + "  where id = " + cardEntity.Id);
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 退押金
        /// </summary>
        public string RentBack(BaseUserInfo userInfo, Rent_YaJin Rent_YaJin, out string statusCode, out string statusMessage)
        {
            // Refunds deposits. For each detail it creates a refund bill, links the card,
            // back-ticket and payment records to it, then runs raw SQL and adds coupon-use rows,
            // all in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            foreach (Rent_YaJinDetail detail in Rent_YaJin.押金票号明细)
                            {
                                // Each detail gets its own refund bill, so several details produce
                                // several bills with different numbers.
                                tpaidformainManager tpaidformainProvider = new tpaidformainManager(businessDbHelper, userInfo);
                                string tpaidformainEntityId = tpaidformainProvider.Add(detail.tpaidformainEntity);

                                cardManager cardProvider = new cardManager(businessDbHelper, userInfo);
                                // The card in 押金票号 is stamped with this detail's bill number
                                // before its update.
                                detail.押金票号.BackTicketOrderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                cardProvider.Update(detail.押金票号);

                                tbackticketManager tbackticketProvider = new tbackticketManager(businessDbHelper, userInfo);
                                // The 退款票号 record takes the bill number as OperateID before
                                // insertion.
                                detail.退款票号.OperateID = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                tbackticketProvider.Add(detail.退款票号);

                                foreach (Rent_BackMoneyPayway bmp in detail.退款方式)
                                {
                                    ticketpaywayManager ticketpaywayProvider = new ticketpaywayManager(businessDbHelper, userInfo);
                                    // Each refund way is tied to the current detail's bill, not to
                                    // a bill of another detail.
                                    bmp.ticketpaywayEntity.Orderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                    string ticketpaywayEntityId = ticketpaywayProvider.Add(bmp.ticketpaywayEntity);
                                    if (bmp.tPayInfoEntity != null)
                                    {
                                        tPayInfoManager tPayInfoProvider = new tPayInfoManager(businessDbHelper, userInfo);
                                        // Payid comes from the payway row just inserted and
                                        // Orderno from the bill, linking the payment detail to
                                        // both.
                                        bmp.tPayInfoEntity.Payid = DotNet.Utilities.ConvertUtil.ToInt32(ticketpaywayEntityId);
                                        bmp.tPayInfoEntity.Orderno = DotNet.Utilities.ConvertUtil.ToInt32(tpaidformainEntityId);
                                        tPayInfoProvider.Add(bmp.tPayInfoEntity);
                                    }
                                }
                            }
                            // The 更新Sql statements run after all refund records, with row counts
                            // ignored.
                            foreach (string sql in Rent_YaJin.更新Sql)
                            {
                                businessDbHelper.ExecuteNonQuery(sql);
                            }
                            //保存优惠券使用
                            foreach (ticketmoneyListEntity entity in Rent_YaJin.ticketmoneyListEntityLst)
                            {
                                // Coupon-use rows are added last. A null ticketmoneyListEntityLst
                                // throws and rolls back the whole refund.
                                ticketmoneyListManager ticketmoneyListProvider = new ticketmoneyListManager(businessDbHelper, userInfo);
                                ticketmoneyListProvider.Add(entity);
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 租赁退还并退款
        /// </summary>
        public string RentBack(BaseUserInfo userInfo, Rent_Back Rent_Back, RentRecordEntity RentRecordEntity, List<RentRecordDetailEntity> RentRecordDetailEntityLst, List<RentRecordListEntity> RentRecordListEntityLstUpdate, out string statusCode, out string statusMessage)
        {
            // Combines a refund with a rental return. One refund bill is created, the card,
            // back-ticket and payments are linked to it, and the rental record and its rows are
            // updated, all in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            //退款单
                            tpaidformainManager tpaidformainProvider = new tpaidformainManager(businessDbHelper, userInfo);
                            // AddEntity's id string becomes the method's return value; the int
                            // form below is stamped onto the linked records.
                            result = tpaidformainProvider.AddEntity(Rent_Back.tpaidformainEntity);
                            int billid = DotNet.Utilities.ConvertUtil.ToInt32(result);
                            // The bill number goes onto the separately passed RentRecordEntity,
                            // not onto Rent_Back.RentRecordEntity, and that separate entity is the
                            // one saved below.
                            RentRecordEntity.BackMoneyOrderno = billid;

                            tbackticketManager tbackticketProvider = new tbackticketManager(businessDbHelper, userInfo);
                            Rent_Back.tbackticketEntity.OperateID = billid;
                            // There is no null check here, so Rent_Back must carry a back-ticket
                            // entity; a null one throws and rolls back the bill.
                            tbackticketProvider.Add(Rent_Back.tbackticketEntity);

                            cardManager cardProvider = new cardManager(businessDbHelper, userInfo);
                            Rent_Back.cardEntity.BackTicketOrderno = billid;
                            // Likewise the card entity is required, and it is stamped with the
                            // same bill number.
                            cardProvider.Update(Rent_Back.cardEntity);

                            foreach (Rent_BackMoneyPayway bmp in Rent_Back.退款方式)
                            {
                                ticketpaywayManager ticketpaywayProvider = new ticketpaywayManager(businessDbHelper, userInfo);
                                bmp.ticketpaywayEntity.Orderno = billid;
                                string ticketpaywayEntityId = ticketpaywayProvider.Add(bmp.ticketpaywayEntity);
                                if (bmp.tPayInfoEntity != null)
                                {
                                    tPayInfoManager tPayInfoProvider = new tPayInfoManager(businessDbHelper, userInfo);
                                    bmp.tPayInfoEntity.Orderno = billid;
                                    // The payment detail links to the bill and to the payway row
                                    // just inserted.
                                    bmp.tPayInfoEntity.Payid = DotNet.Utilities.ConvertUtil.ToInt32(ticketpaywayEntityId);
                                    tPayInfoProvider.Add(bmp.tPayInfoEntity);
                                }
                            }

                            RentRecordManager RentRecordProvider = new RentRecordManager(businessDbHelper, userInfo);
                            // The rental record is saved after the refund records, so it carries
                            // the bill number set above.
                            RentRecordProvider.Update(RentRecordEntity);

                            RentRecordDetailManager RentRecordDetailProvider = new RentRecordDetailManager(businessDbHelper, userInfo);
                            foreach (RentRecordDetailEntity entity in RentRecordDetailEntityLst)
                                RentRecordDetailProvider.Update(entity);

                            RentRecordListManager RentRecordListProvider = new RentRecordListManager(businessDbHelper, userInfo);
                            foreach (RentRecordListEntity entity in RentRecordListEntityLstUpdate)
                                RentRecordListProvider.Update(entity);

                            // Commit covers the bill, links, record, details and list rows
                            // together.
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 转房
        /// </summary>
        public string BackRoom(BaseUserInfo userInfo, List<tRoomUsePlanEntity> tRoomUsePlanEntityLst, List<string> 批量更新,List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst,
            List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, tRoomUseInBookEntity tRoomUseInBookEntity, out string statusCode, out string statusMessage)
        {
            // Applies a room transfer: plans are updated, calendar SQL runs, booking rows are
            // updated, reserved room-type stock is released, and detail rows are updated, all in
            // one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                
                            //批量更新经过修改的入住计划
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDbHelper, userInfo);
                            // Modified plans are saved first, before the calendar statements that
                            // follow.
                            foreach (tRoomUsePlanEntity entity in tRoomUsePlanEntityLst)
                                tRoomUsePlanProvider.Update(entity);

                           
                            //重新计算房间日历
                            for (int i = 0; i < 批量更新.Count; i++)
                            {
                                // The calendar statements run in list order, with row counts
                                // ignored.
                                businessDbHelper.ExecuteNonQuery(批量更新[i]);
                            }
                            // The booking header is optional; null skips its update.
                            if (tRoomUseInBookEntity != null)
                            {
                                tRoomUseInBookManager tRoomUseInBookProvider = new tRoomUseInBookManager(businessDbHelper, userInfo);
                                tRoomUseInBookProvider.Update(tRoomUseInBookEntity);
                            }
                            tRoomUseInBookLstManager tRoomUseInBookLstProvider = new tRoomUseInBookLstManager(businessDbHelper, userInfo);
                            // Every booking list row is updated. The list itself must not be null.
                            foreach (tRoomUseInBookLstEntity entity in tRoomUseInBookLstEntityLst)
                            {
                                tRoomUseInBookLstProvider.Update(entity);
                            }
                            //批量更新推送的日历
                            foreach (RoomUpdateMsg item in RoomUpdateMsgLst)
                            {
                                // Decreases UseCount and UseCount2 by item.Count on dates from
                                // BeginUseDate up to but not including EndUseDate. For example, a
                                // range from day 1 to day 3 touches days 1 and 2. The count is
                                // written into the text; merchant, room type and dates are bound
                                // parameters.
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount-" + item.Count + ",UseCount2 =UseCount2-" + item.Count + "  where  MerchantID=" + businessDbHelper.GetParameter("MerchantID") + "  and  RoomTypeID =" + businessDbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDbHelper.GetParameter("BeginUseDate") + "     and UseDate <" + businessDbHelper.GetParameter("EndUseDate") + "   ";
                                // MakeParameter names must match the placeholders produced by
                                // GetParameter above, or the statement cannot bind.
                                int count = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("MerchantID", item.MerchantID), businessDbHelper.MakeParameter("RoomTypeID", item.RoomType), businessDbHelper.MakeParameter("BeginUseDate", item.BeginUseDate), businessDbHelper.MakeParameter("EndUseDate", item.EndUseDate) });
                                // If no calendar row matched, nothing is released, so the whole
                                // transfer is rolled back and statusMessage explains why.
                                if (count == 0)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "释放房间类型库存失败";
                                    return result;
                                }
                            }
                            tRoomUseInDetailManager tRoomUseInDetailProvider = new tRoomUseInDetailManager(businessDbHelper, userInfo);
                            // Detail rows are updated last, after stock release has succeeded for
                            // every item.
                            for (int k = 0; k < tRoomUseInDetailEntityLst.Count; k++)
                            {
                                tRoomUseInDetailProvider.Update(tRoomUseInDetailEntityLst[k]);
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 预订房间
        /// </summary>
        public string OrderRoom(BaseUserInfo userInfo, tRoomUseInOrderEntity tRoomUseInOrderEntity, List<tRoomUseInOrderDetailEntity> tRoomUseInOrderDetailEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
        {
            // Creates a room order: inserts the order and its detail rows, then runs the calendar
            // SQL, in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            // The order header is inserted before its details, so a failure on any
                            // detail rolls the header back too.
                            tRoomUseInOrderManager tRoomUseInOrderProvider = new tRoomUseInOrderManager(businessDbHelper, userInfo);
                            //保存订单
                            tRoomUseInOrderProvider.Add(tRoomUseInOrderEntity);
                            //保存订单明细
                            tRoomUseInOrderDetailManager tRoomUseInOrderDetailProvider = new tRoomUseInOrderDetailManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInOrderDetailEntity entity in tRoomUseInOrderDetailEntityLst)
                            {
                                tRoomUseInOrderDetailProvider.Add(entity);
                            }
                            //更新日历
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                // Calendar statements run after the inserts, and their row counts
                                // are not checked, unlike the stock releases elsewhere.
                                businessDbHelper.ExecuteNonQuery(UpdateLst[i]);
                            }
                            businessDbHelper.CommitTransaction();
                            // Reports OKAdd because this path only creates records plus raw
                            // updates.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 换房会员转收
        /// </summary>
        public string SwitchMoney(BaseUserInfo userInfo, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, List<tRoomUseInPayBillEntity> 缴费记录, string UpdateSql,  out string statusCode, out string statusMessage)
        {
            // Moves charges when switching rooms: inserts detail rows and payment bills, then runs
            // an optional SQL statement, in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tRoomUseInDetailManager tRoomUseInDetailProvider = new tRoomUseInDetailManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInDetailEntity entity in tRoomUseInDetailEntityLst)
                            {
                                // Detail entities are always inserted, one call per entity.
                                tRoomUseInDetailProvider.Add(entity);
                            }
                            tRoomUseInPayBillManager tRoomUseInPayBillProvider = new tRoomUseInPayBillManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInPayBillEntity entity in 缴费记录)
                            {
                                // Every payment bill in 缴费记录 is inserted after the details. A null
                                // list throws and rolls back the details.
                                tRoomUseInPayBillProvider.Add(entity);
                            }
                            // A null or empty UpdateSql skips the statement; otherwise it runs
                            // once with its row count ignored.
                            if (!string.IsNullOrEmpty(UpdateSql))
                                businessDbHelper.ExecuteNonQuery(UpdateSql);
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 退订预订房间
        /// </summary>
        public string BookRoomBack(BaseUserInfo userInfo, Hotel_OrderBack Hotel_OrderBack, out string statusCode, out string statusMessage)
        {
            // Cancels a paid booking. It creates one refund bill, updates the booking, releases
            // room-type stock, and links details, cards, back-tickets, payment bills and refund
            // ways to that bill, all in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            //退款单

                            tpaidformainManager tpaidformainProvider = new tpaidformainManager(businessDbHelper, userInfo);
                            // The bill is inserted first so its id can be stamped onto every
                            // linked record; that id string is also the method's return value.
                            result = tpaidformainProvider.AddEntity(Hotel_OrderBack.tpaidformainEntity);
                            int billid = DotNet.Utilities.ConvertUtil.ToInt32(result);

                            //保存主表
                            tRoomUseInBookManager tRoomUseInBookProvider = new tRoomUseInBookManager(businessDbHelper, userInfo);
                            // The booking header here is required, unlike the transfer method
                            // where it may be null.
                            tRoomUseInBookProvider.Update(Hotel_OrderBack.tRoomUseInBookEntity);
                            //保存房间表
                            tRoomUseInBookLstManager tRoomUseInBookLstProvider = new tRoomUseInBookLstManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInBookLstEntity entity in Hotel_OrderBack.tRoomUseInBookLstEntityLst)
                            {
                                tRoomUseInBookLstProvider.Update(entity);
                            }
                            foreach (RoomUpdateMsg item in Hotel_OrderBack.RoomUpdateMsgLst)
                            {
                                // Same half-open date range as the transfer method: EndUseDate
                                // itself is not released.
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount-" + item.Count + ",UseCount2 =UseCount2-" + item.Count + "  where  MerchantID=" + businessDbHelper.GetParameter("MerchantID") + "  and  RoomTypeID =" + businessDbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDbHelper.GetParameter("BeginUseDate") + "     and UseDate <" + businessDbHelper.GetParameter("EndUseDate") + "   ";
                                int count = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("MerchantID", item.MerchantID), businessDbHelper.MakeParameter("RoomTypeID", item.RoomType), businessDbHelper.MakeParameter("BeginUseDate", item.BeginUseDate), businessDbHelper.MakeParameter("EndUseDate", item.EndUseDate) });
                                // A release matching no rows rolls back the bill and booking
                                // updates already made, and returns with statusCode still empty.
                                if (count == 0)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "释放房间类型库存失败";
                                    return result;
                                }
                            }

                            tRoomUseInDetailManager tRoomUseInDetailProvider = new tRoomUseInDetailManager(businessDbHelper, userInfo);
                            for (int i = 0; i < Hotel_OrderBack.tRoomUseInDetailEntityLst.Count; i++)
                            {
                                // OldBillID holds the bill number as a string, while the card and
                                // back-ticket fields below take it as an int.
                                Hotel_OrderBack.tRoomUseInDetailEntityLst[i].OldBillID = billid.ToString();
                                tRoomUseInDetailProvider.Update(Hotel_OrderBack.tRoomUseInDetailEntityLst[i]);
                            }
                            cardManager cardProvider = new cardManager(businessDbHelper, userInfo);
                            for (int i = 0; i < Hotel_OrderBack.cardEntityLst.Count; i++)
                            {
                                // Each card is stamped with the bill number before its update.
                                Hotel_OrderBack.cardEntityLst[i].BackTicketOrderno = billid;
                                cardProvider.Update(Hotel_OrderBack.cardEntityLst[i]);
                            }
                            tbackticketManager tbackticketProvider = new tbackticketManager(businessDbHelper, userInfo);
                            for (int i = 0; i < Hotel_OrderBack.tbackticketEntityLst.Count; i++)
                            {
                                // Each back-ticket record takes the bill number as OperateID and
                                // is inserted.
                                Hotel_OrderBack.tbackticketEntityLst[i].OperateID = billid;
                                tbackticketProvider.Add(Hotel_OrderBack.tbackticketEntityLst[i]);
                            }
                            tRoomUseInPayBillManager tRoomUseInPayBillProvider = new tRoomUseInPayBillManager(businessDbHelper, userInfo);
                            for (int i = 0; i < Hotel_OrderBack.tRoomUseInPayBillEntityLst.Count; i++)
                            {
                                // Orderno on payment bills is a string, so the bill number is
                                // converted with ToString.
                                Hotel_OrderBack.tRoomUseInPayBillEntityLst[i].Orderno = billid.ToString();
                                tRoomUseInPayBillProvider.Add(Hotel_OrderBack.tRoomUseInPayBillEntityLst[i]);
                            }

                            ticketpaywayManager ticketpaywayProvider = new ticketpaywayManager(businessDbHelper, userInfo);
                            foreach (ticketpaywayEntity entity in Hotel_OrderBack.ticketpaywayEntityLst)
                            {
                                // Existing payway rows are updated as supplied, without being
                                // re-linked to the new bill.
                                ticketpaywayProvider.Update(entity);
                            }

                            tPayInfoManager tPayInfoProvider = new tPayInfoManager(businessDbHelper, userInfo);
                            foreach (退款组合 entity in Hotel_OrderBack.退款组合Lst)
                            {
                                // New refund ways from 退款组合Lst are linked to the bill and
                                // inserted. The returned payway id then links any payment detail.
                                entity.ticketpaywayEntity.Orderno = billid;
                                string payid = ticketpaywayProvider.Add(entity.ticketpaywayEntity);
                                if (entity.tPayInfoEntity != null)
                                {
                                    entity.tPayInfoEntity.Orderno = billid;
                                    // Payid ties the payment detail to the payway row inserted
                                    // just above.
                                    entity.tPayInfoEntity.Payid = DotNet.Utilities.ConvertUtil.ToInt32(payid);
                                    tPayInfoProvider.Add(entity.tPayInfoEntity);
                                }
                            }

                            businessDbHelper.CommitTransaction();
                            // Reports OKAdd even though the path also updates records, because the
                            // refund bill is the new record created.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 退指定订单
        /// </summary>
        public string BackRoomBackMoney(BaseUserInfo userInfo, List<Hotel_BackMoneyPayway> Hotel_BackMoneyPaywayLst, List<tRoomUsePlanEntity> tRoomUsePlanEntityLst, tRoomUseInBookEntity tRoomUseInBookEntity, List<string> 批量更新, List<RoomUpdateMsg> RoomUpdateMsgLst, List<tRoomUseInBookLstEntity> tRoomUseInBookLstEntityLst, List<tRoomUseInDetailEntity> tRoomUseInDetailEntityLst, tRoomUseInPayBillEntity tRoomUseInPayBillEntity, out string statusCode, out string statusMessage)
        {
            // Refunds a specific order: it updates the booking and releases stock, updates
            // details, adds a payment bill, creates one refund bill per refund way with its links,
            // then updates plans and runs calendar SQL, all in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            // The booking header is optional and updated only when supplied.
                            if (tRoomUseInBookEntity != null)
                            {
                                tRoomUseInBookManager tRoomUseInBookProvider = new tRoomUseInBookManager(businessDbHelper, userInfo);
                                tRoomUseInBookProvider.Update(tRoomUseInBookEntity);
                            }
                            tRoomUseInBookLstManager tRoomUseInBookLstProvider = new tRoomUseInBookLstManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInBookLstEntity entity in tRoomUseInBookLstEntityLst)
                            {
                                tRoomUseInBookLstProvider.Update(entity);
                            }
                            foreach (RoomUpdateMsg item in RoomUpdateMsgLst)
                            {
                                // Half-open date range, as in the transfer method. A zero-row
                                // release aborts before any refund bill exists.
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount-" + item.Count + ",UseCount2 =UseCount2-" + item.Count + "  where  MerchantID=" + businessDbHelper.GetParameter("MerchantID") + "  and  RoomTypeID =" + businessDbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDbHelper.GetParameter("BeginUseDate") + "     and UseDate <" + businessDbHelper.GetParameter("EndUseDate") + "   ";
                                int count = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("MerchantID", item.MerchantID), businessDbHelper.MakeParameter("RoomTypeID", item.RoomType), businessDbHelper.MakeParameter("BeginUseDate", item.BeginUseDate), businessDbHelper.MakeParameter("EndUseDate", item.EndUseDate) });
                                if (count == 0)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "释放房间类型库存失败";
                                    return result;
                                }
                            }

                            tRoomUseInDetailManager tRoomUseInDetailProvider = new tRoomUseInDetailManager(businessDbHelper, userInfo);
                            for (int i = 0; i < tRoomUseInDetailEntityLst.Count; i++)
                            {
                                tRoomUseInDetailProvider.Update(tRoomUseInDetailEntityLst[i]);
                            }
                            tRoomUseInPayBillManager tRoomUseInPayBillProvider = new tRoomUseInPayBillManager(businessDbHelper, userInfo);
                            // A single payment bill is added. There is no null check, so it must
                            // be supplied.
                            tRoomUseInPayBillProvider.Add(tRoomUseInPayBillEntity);

                            foreach (Hotel_BackMoneyPayway entity in Hotel_BackMoneyPaywayLst)
                            {
                                //退款单
                                tpaidformainManager tpaidformainProvider = new tpaidformainManager(businessDbHelper, userInfo);
                                // Each refund way gets its own bill, so result ends up holding
                                // only the last bill's id. An empty list leaves result empty.
                                result = tpaidformainProvider.AddEntity(entity.tpaidformainEntity);
                                int billid = DotNet.Utilities.ConvertUtil.ToInt32(result);
                                // The generated id is written back onto the caller's entity, so
                                // the caller can read the bill number after the call.
                                entity.tpaidformainEntity.Id = billid;

                                ticketpaywayManager ticketpaywayProvider = new ticketpaywayManager(businessDbHelper, userInfo);
                                entity.ticketpaywayEntity.Orderno = billid;
                                string ticketpaywayEntityId = ticketpaywayProvider.Add(entity.ticketpaywayEntity);
                                // When an old payway entity is supplied it is updated, as a
                                // separate record from the new one inserted just above.
                                if (entity.ticketpaywayEntityOld != null)
                                    ticketpaywayProvider.Update(entity.ticketpaywayEntityOld);
                                if (entity.tPayInfoEntity != null)
                                {
                                    tPayInfoManager tPayInfoProvider = new tPayInfoManager(businessDbHelper, userInfo);
                                    entity.tPayInfoEntity.Orderno = billid;
                                    // The payment detail links to the new payway row and to this
                                    // iteration's bill.
                                    entity.tPayInfoEntity.Payid = DotNet.Utilities.ConvertUtil.ToInt32(ticketpaywayEntityId);
                                    tPayInfoProvider.Add(entity.tPayInfoEntity);
                                }

                                tbackticketManager tbackticketProvider = new tbackticketManager(businessDbHelper, userInfo);
                                foreach (tbackticketEntity backticket in entity.tbackticketEntityLst)
                                {
                                    // Back-tickets of this refund way are tied to this iteration's
                                    // bill, not to the last one.
                                    backticket.OperateID = billid;
                                    tbackticketProvider.Add(backticket);
                                }

                                cardManager cardProvider = new cardManager(businessDbHelper, userInfo);
                                foreach (cardEntity card in entity.cardEntityLst)
                                {
                                    // Cards of this refund way are stamped with this iteration's
                                    // bill.
                                    card.BackTicketOrderno = billid;
                                    cardProvider.Update(card);
                                }
                            }
                            // Plans are updated after all refund records, and the calendar
                            // statements run last.
                            tRoomUsePlanManager tRoomUsePlanProvider = new tRoomUsePlanManager(businessDbHelper, userInfo);
                            foreach (tRoomUsePlanEntity entity in tRoomUsePlanEntityLst)
                                tRoomUsePlanProvider.Update(entity);
                            //重新计算房间日历
                            for (int i = 0; i < 批量更新.Count; i++)
                            {
                                businessDbHelper.ExecuteNonQuery(批量更新[i]);
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 退订预订房间
        /// </summary>
        public string BackBookRoomBackMoney(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity, Dictionary<ticketpaywayEntity, tPayInfoEntity> Dictionary_Pay, tbackticketEntity tbackticketEntity, HotelBackBook HotelBackBook, tRoomUseInBookPayEntity tRoomUseInBookPayEntity, out string statusCode, out string statusMessage)
        {
            // Refunds a booking cancellation: it creates a refund bill, optional payway/payment
            // pairs and a back-ticket, updates the booking and its rows, adds a booking-pay
            // record, runs SQL, then releases stock, all in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            string Qty = string.Empty;
                            string CouponID = string.Empty;
                            string TransactionNum = string.Empty;
                            List<CardStockEntity> CardStockEntityLst = new List<CardStockEntity>();

                            ticketkindManager ticketkindProvider = new ticketkindManager(businessDbHelper, userInfo);
                            List<ticketkindEntity> ticketkindEntityLst = new List<ticketkindEntity>();

                            // The transaction begins here; the managers and locals created above
                            // do no database work.
                            businessDbHelper.BeginTransaction();

                            //退款单
                            tpaidformainManager tpaidformainProvider = new tpaidformainManager(businessDbHelper, userInfo);
                            // The bill is inserted first; its id string is the return value, and
                            // its int form is written back onto the caller's entity.
                            result = tpaidformainProvider.AddEntity(tpaidformainEntity);
                            int billid = DotNet.Utilities.ConvertUtil.ToInt32(result);
                            tpaidformainEntity.Id = billid;

                            // Dictionary_Pay is optional. Each key is a payway to insert, and each
                            // value an optional payment detail tied to it.
                            if (Dictionary_Pay != null)
                            {
                                tPayInfoManager tPayInfoProvider = new tPayInfoManager(businessDbHelper, userInfo);
                                ticketpaywayManager ticketpaywayProvider = new ticketpaywayManager(businessDbHelper, userInfo);
                                foreach (KeyValuePair<ticketpaywayEntity, tPayInfoEntity> pair in Dictionary_Pay)
                                {
                                    ticketpaywayEntity entity = pair.Key;
                                    // Each payway is linked to the bill before insertion.
                                    entity.Orderno = billid;
                                    string payId = ticketpaywayProvider.Add(entity);
                                    // Convert.ToInt32 throws FormatException on a non-numeric id,
                                    // rolling back the whole refund.
                                    entity.Id = Convert.ToInt32(payId);
                                    tPayInfoEntity entry = pair.Value;
                                    if (entry != null)
                                    {
                                        entry.Orderno = billid;
                                        // The payment detail is tied to its payway row and the
                                        // bill, and its own generated id is written back onto the
                                        // entity.
                                        entry.Payid = DotNet.Utilities.ConvertUtil.ToInt32(payId);
                                        entry.Id =  Convert.ToInt32(tPayInfoProvider.Add(entry));

                                    }
                                }
                            }
                            //票号
                            if (tbackticketEntity != null)
                            {
                                tbackticketManager tbackticketProvider = new tbackticketManager(businessDbHelper, userInfo);
                                // The back-ticket record is optional and, when present, is linked
                                // to the bill through OperateID.
                                tbackticketEntity.OperateID = DotNet.Utilities.ConvertUtil.ToInt32(billid);
                                tbackticketProvider.Add(tbackticketEntity);
                            }
                            //保存主表
                            tRoomUseInBookManager tRoomUseInBookProvider = new tRoomUseInBookManager(businessDbHelper, userInfo);
                            // HotelBackBook.主表 is required, and the header is updated before its
                            // detail and list rows.
                            tRoomUseInBookProvider.Update(HotelBackBook.主表);
                            //保存房间表
                            tRoomUseInBookDetailManager tRoomUseInBookDetailProvider = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInBookDetailEntity entity in HotelBackBook.tRoomUseInBookDetailEntityLst)
                            {
                                tRoomUseInBookDetailProvider.Update(entity);
                            }
                            tRoomUseInBookLstManager tRoomUseInBookLstProvider = new tRoomUseInBookLstManager(businessDbHelper, userInfo);

                            foreach (tRoomUseInBookLstEntity entity in HotelBackBook.tRoomUseInBookLstEntityLst)
                            {
                                tRoomUseInBookLstProvider.Update(entity);
                            }
                            //更新押金使用状态

                            tRoomUseInBookPayManager tRoomUseInBookPayProvider = new tRoomUseInBookPayManager(businessDbHelper, userInfo);
                            // The booking-pay record is required and takes the bill number as
                            // OrderNo before insertion.
                            tRoomUseInBookPayEntity.OrderNo = billid;
                            tRoomUseInBookPayProvider.Add(tRoomUseInBookPayEntity);

                            // These statements run before the stock release, with row counts
                            // ignored.
                            for (int i = 0; i < HotelBackBook.UpdateLst.Count; i++)
                            {
                                businessDbHelper.ExecuteNonQuery(HotelBackBook.UpdateLst[i]);
                            }

                            foreach (RoomUpdateMsg item in HotelBackBook.RoomUpdateMsgLst)
                            {
                                // Unlike the other release loops, this range includes EndUseDate:
                                // from day 1 to day 3 it touches days 1, 2 and 3.
                                string sql = "update tRoomTypeUseInDate set UseCount =UseCount-" + item.Count + ",UseCount2 =UseCount2-" + item.Count + "  where  MerchantID=" + businessDbHelper.GetParameter("MerchantID") + "  and  RoomTypeID =" + businessDbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDbHelper.GetParameter("BeginUseDate") + "     and UseDate <=" + businessDbHelper.GetParameter("EndUseDate") + "   ";
                                int count = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("MerchantID", item.MerchantID), businessDbHelper.MakeParameter("RoomTypeID", item.RoomType), businessDbHelper.MakeParameter("BeginUseDate", item.BeginUseDate), businessDbHelper.MakeParameter("EndUseDate", item.EndUseDate) });
                                // A zero-row release aborts the whole refund, including the bill
                                // and booking updates made above.
                                if (count == 0)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "释放房间类型库存失败";
                                    return result;
                                }
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 取消订单
        /// </summary>
        public string CancelBook(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, List<string> UpdateLst, List<RoomUpdateMsg> RoomUpdateMsgLst, out string statusCode, out string statusMessage)
        {
            // Cancels an unpaid booking by flipping its state in one guarded update, then runs SQL
            // and releases stock, in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            //主表加没有支付
                            string sql = "update tRoomUseInBook set State =2,Des=" + businessDbHelper.GetParameter("Des") + "    where  id=" + businessDbHelper.GetParameter("Id") + "  and  State=1  and PayState=0 ";
                            // The update only applies when State is 1 and PayState is 0, which
                            // makes it a check-and-set on the current state. A null Des is sent as
                            // an empty string.
                            int count = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("Des", tRoomUseInBookEntity.Des ?? string.Empty), businessDbHelper.MakeParameter("Id", tRoomUseInBookEntity.Id) });
                            // Zero rows means the booking no longer has State 1 and PayState 0, or
                            // no row has that Id. The cancellation stops and the state-changed
                            // message is returned.
                            if (count == 0)
                            {
                                if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                statusMessage = "取消订单失败，订单状态已改变";
                                return result;
                            }
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                // Runs only after the guarded update succeeded; row counts are
                                // ignored.
                                businessDbHelper.ExecuteNonQuery(UpdateLst[i]);
                            }
                            foreach (RoomUpdateMsg item in RoomUpdateMsgLst)
                            {
                                // Same inclusive range as BackBookRoomBackMoney. A zero-row
                                // release rolls back the state change as well.
                                sql = "update tRoomTypeUseInDate set UseCount =UseCount-" + item.Count + ",UseCount2 =UseCount2-" + item.Count + "  where  MerchantID=" + businessDbHelper.GetParameter("MerchantID") + "  and  RoomTypeID =" + businessDbHelper.GetParameter("RoomTypeID") + " and UseDate >=" + businessDbHelper.GetParameter("BeginUseDate") + "     and UseDate <=" + businessDbHelper.GetParameter("EndUseDate") + "   ";
                                int count2 = businessDbHelper.ExecuteNonQuery(sql, new IDbDataParameter[] { businessDbHelper.MakeParameter("MerchantID", item.MerchantID), businessDbHelper.MakeParameter("RoomTypeID", item.RoomType), businessDbHelper.MakeParameter("BeginUseDate", item.BeginUseDate), businessDbHelper.MakeParameter("EndUseDate", item.EndUseDate) });
                                if (count2 == 0)
                                {
                                    if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                                    statusMessage = "释放房间类型库存失败";
                                    return result;
                                }
                            }
                            businessDbHelper.CommitTransaction();
                            // Reports OKUpdate once the state change, statements and releases have
                            // all committed.
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// 预订线付款处理
        /// </summary>
        public string OnLinePayHandle(BaseUserInfo userInfo, tRoomUseInBookEntity tRoomUseInBookEntity, tRoomUseInPayBillEntity tRoomUseInPayBillEntity, List<tRoomUseInBookDetailEntity> tRoomUseInBookDetailEntityLst, List<string> UpdateLst, out string statusCode, out string statusMessage)
        {
            // Records an online payment for a booking: it updates the booking header, adds a
            // payment bill, updates booking detail rows and runs SQL, in one transaction.
            String result = string.Empty;
            statusCode = string.Empty;
            statusMessage = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tRoomUseInBookManager tRoomUseInBookProvider = new tRoomUseInBookManager(businessDbHelper, userInfo);
                            // The header is updated first, so a failure in any later step rolls
                            // this change back too.
                            tRoomUseInBookProvider.Update(tRoomUseInBookEntity);
                            tRoomUseInPayBillManager tRoomUseInPayBillProvider = new tRoomUseInPayBillManager(businessDbHelper, userInfo);
                            // The payment bill is required; a null entity throws inside the
                            // transaction and rolls back the header update.
                            tRoomUseInPayBillProvider.Add(tRoomUseInPayBillEntity);
                            tRoomUseInBookDetailManager tRoomUseInBookDetailProvider = new tRoomUseInBookDetailManager(businessDbHelper, userInfo);
                            foreach (tRoomUseInBookDetailEntity entity in tRoomUseInBookDetailEntityLst)
                            {
                                tRoomUseInBookDetailProvider.Update(entity);
                            }
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                // The statements run last, with row counts ignored, so a statement
                                // that matches nothing does not stop the commit.
                                businessDbHelper.ExecuteNonQuery(UpdateLst[i]);
                            }
                            businessDbHelper.CommitTransaction();
                            statusCode = StatusCode.OKUpdate.ToString();
                        }
                        catch (Exception ex)
                        {
                            if (businessDbHelper.InTransaction) businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            if (businessDbHelper.InTransaction)
                            {
                                businessDbHelper.RollbackTransaction();
                                statusMessage = "事务执行失败,请重新操作";
                            }
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
    }
}
