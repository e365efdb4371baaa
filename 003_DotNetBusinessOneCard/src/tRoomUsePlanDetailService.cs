/*
 * Exposes read, update, soft-delete and batch operations on tRoomUsePlanDetail records as a WCF
 * service, with every public method built on one template. Each call opens two connections: the
 * user-center database, used only for BaseLogManager access entries and BaseExceptionManager error
 * entries, and the business database, on which a tRoomUsePlanDetailManager (or DbLogic, for
 * paging) does the actual work. The user-center helper is opened first and closed last, so the
 * business helper always lives inside it. StartDebug and LogUtil.WriteLog run before any
 * connection opens, and EndDebug is reached only on a normal return because every catch rethrows.
 * The batch methods and the name/values forms of SetProperty run their business work in one
 * transaction that is rolled back on any exception, while their log entries go to the other
 * connection and stay outside it.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using DotNet.Utilities;
    using System.ServiceModel;
    using System.Linq;

    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF send the details of the exceptions these methods
    /// rethrow to the calling client inside the fault, instead of a generic fault message.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tRoomUsePlanDetailService : MarshalByRefObject, ItRoomUsePlanDetailService, ItRoomUsePlanDetailServiceAuto
    {
        /// <summary>
        /// Used as the service label in every BaseLogManager.Add call and in most LogUtil lines.
        /// The first GetDataTable overload is the one log line that leaves it out.
        /// </summary>
        private string serviceName = "tRoomUsePlanDetail";
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when the instance is constructed,
        /// so a later change to BaseSystemInfo reaches only instances created afterwards. The
        /// database types, by contrast, are read from BaseSystemInfo again on every call when the
        /// helpers are created.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Returns the rows whose fieldName column holds any of values. The order is always
        /// FieldSortCode, because this overload takes no sort argument. values is joined into the
        /// log line first, so a null array throws ArgumentNullException before either connection
        /// opens.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The int returned by StartDebug is kept only so it can be handed back to EndDebug at
            // the end of the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // This line dereferences userInfo, so a null userInfo fails here at the latest, before
            // any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The table is created up front so the variable is never unassigned. On success the
            // manager's table replaces it; on failure the method throws instead of returning it.
            DataTable dataTable = new DataTable(tRoomUsePlanDetailEntity.TableName);
            // Both helpers sit in using blocks, with the business helper nested inside the
            // user-center one, so both are disposed even when a rethrow leaves the method.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // For read methods the access entry is written before the business query runs.
                    // A query that later fails therefore still leaves its access entry in the
                    // user-center log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            dataTable = manager.GetDataTable(fieldName,values, tRoomUsePlanDetailEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the caller
                            // always receives a table named after the entity, whatever name the
                            // query produced.
                            dataTable.TableName = tRoomUsePlanDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Errors from the business database are recorded through the
                            // user-center helper, not through businessDbHelper. The exception then
                            // reaches the outer catch, which records it again through the same
                            // helper before rethrowing it to the caller.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // This finally runs before the outer one, so on both success and
                            // failure the business connection is released before the user-center
                            // connection.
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
            
            // EndDebug is reached only when no exception escaped. A failed call therefore has a
            // StartDebug with no matching EndDebug.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Passes selectField, whereSql and sort straight to the manager, and writes each of them
        /// verbatim into the log line. A null or empty sort falls back to FieldSortCode, so the
        /// result always has an order: sort "" becomes FieldSortCode, while any non-empty sort is
        /// kept as given.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // IsNullOrEmpty treats null and "" alike. A whitespace-only sort such as " " is not
            // replaced and reaches the manager unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUsePlanDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomUsePlanDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tRoomUsePlanDetailEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Follows the same flow as the whereSql overload, but the conditions arrive as key/value
        /// pairs. ConvertUtil.ParametersToString renders them only for the log; the list itself
        /// goes to the manager unchanged. The manager's argument order differs from this method's:
        /// selectField comes before parameters.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRoomUsePlanDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tRoomUsePlanDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tRoomUsePlanDetailEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Pages through the entity table with DbLogic.GetDataTableByPage instead of the manager,
        /// passing FieldId as the key column. Unlike the GetDataTable overloads, sort gets no
        /// FieldSortCode fallback here, so an empty sort reaches DbLogic as it is. group is passed
        /// through but not logged.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tRoomUsePlanDetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is written directly by DbLogic through the out argument.
                            // The compiler accepts the method's single return because every path
                            // that skips this line ends in a rethrow.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tRoomUsePlanDetailEntity.TableName, tRoomUsePlanDetailEntity.FieldId,sort,pageIndex,pageSize,selectField, whereSql, group);
                            dataTable.TableName = tRoomUsePlanDetailEntity.TableName;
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Loads one entity by Id through the manager. entity starts as null and is returned
        /// exactly as GetEntity hands it back, with no null check, so any not-found result the
        /// manager uses passes straight to the caller.
        /// </summary>
        public tRoomUsePlanDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tRoomUsePlanDetailEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // The manager is created on the business helper only. The user-center
                            // helper is never given to it and is used here solely for logging.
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Loads one entity by its Code through manager.GetEntityByCode. Apart from that call and
        /// the log text, it follows the same flow as GetEntity.
        /// </summary>
        public tRoomUsePlanDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRoomUsePlanDetailEntity entity = null;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Reads one column using a single equality condition: the pair (FieldCode, code) selects
        /// the row, and FieldId names the column returned. property has no initializer because
        /// every path either assigns it from the manager or throws.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string property;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // Builds the condition FieldCode = code. For code "R01" the pair is
                            // (FieldCode, "R01"), and the result is that row's FieldId value as a
                            // string.
                            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldCode, code);
                            property = manager.GetProperty(parameter, tRoomUsePlanDetailEntity.FieldId);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// Performs the same lookup as GetIdByCode but reads FieldName instead of FieldId. The
        /// code-to-name condition is built the same way, as a single (FieldCode, code) pair.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string property;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // Only the target column differs from GetIdByCode: FieldName is read
                            // instead of FieldId.
                            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldCode, code);
                            property = manager.GetProperty(parameter, tRoomUsePlanDetailEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// Swaps the roles used in GetNameByCode: FieldId = Id is the condition and FieldName is
        /// the column read.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string property;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldId, Id);
                            property = manager.GetProperty(parameter, tRoomUsePlanDetailEntity.FieldName);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// Reads any column, named by targetField, from the row whose FieldId equals id.
        /// targetField goes to the manager as given, with no check here that it is one of the
        /// entity's fields.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldId, id);
                            property = manager.GetProperty(parameter, targetField);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// The caller supplies the whole condition pair. The log line calls
        /// parameter.Value.ToString(), so a pair with a null Value throws NullReferenceException
        /// before any connection opens. A non-null Value is therefore a precondition here, as it is
        /// in SetDeleted02.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            property = manager.GetProperty(parameter, targetField);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// Takes several conditions as a list. How they combine is decided by the manager's list
        /// overload of GetProperty; this method only logs them and passes the list through.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string property;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            property = manager.GetProperty(parameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// Writes the columns in parameters to the row with the given id and returns the count
        /// reported by the manager. Write methods like this one log after the work, not before, so
        /// the access entry carries the change description and appears only if SetProperty did not
        /// throw.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" +ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // stored row reflects the values before this update. Swapping the two
                            // lines would describe a row that has already changed.
                            string updateValue = manager.GetUpdateLog(id, parameters);
                            returnValue = manager.SetProperty(id, parameters);
                            // The entry is written through the user-center helper only after the
                            // update has returned. A failed update leaves no 设置属性01 entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id+ ")："+ updateValue);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Resolves the condition to a single Id with GetProperty on FieldId, then applies the same
        /// describe-then-update steps as SetProperty01 to that Id alone. Even if the condition
        /// matches several rows, only the Id that GetProperty returns is changed; SetProperty03 is
        /// the overload that loops over every match.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // Whatever GetProperty returns when no row matches is used as id as it
                            // stands. The description, the update and the log entry all still run
                            // with it.
                            string id = manager.GetProperty(whereParameter, tRoomUsePlanDetailEntity.FieldId);
                            string updateValue = manager.GetUpdateLog(id, parameters);

                            returnValue = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:"+id+")："+updateValue);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Collects every Id matching whereParameters and updates them one at a time, adding each
        /// SetProperty result to returnValue. For example, three Ids whose updates report 1, 1 and
        /// 0 give a result of 2. No transaction is opened here, so if the third update throws, the
        /// first two stay written in the business database.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // If the lookup returns an empty array, the loop never runs and the
                            // method returns 0 without writing any access entry.
                            string[] ids = manager.GetProperties(whereParameters, tRoomUsePlanDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Each Id gets its own description and its own log entry, and each
                                // description is computed just before that row is changed.
                                string updateValue = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:"+id+")："+updateValue);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Selects the Ids whose column name holds any of values, then sets the single pair
        /// parameter on each one. The lookup and all the updates share one business transaction,
        /// committed only after the loop, so a failure on any row rolls back all of them.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // name, values and the pair are all rendered here, so a null values array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name+":"+string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // manager call below runs inside it on businessDbHelper.
                            businessDbHelper.BeginTransaction();
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            string[] ids = manager.GetProperties(name,values, tRoomUsePlanDetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateValue = manager.GetUpdateLog(id, parameter);
                                returnValue += manager.SetProperty(id, parameter);
                                // These entries are written through dbHelper, a separate
                                // user-center connection outside the business transaction. A later
                                // rollback undoes the updates but not the entries already written
                                // for them.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:"+id+")："+updateValue);
                            }
                            // The commit comes only after every Id has been processed, so
                            // returnValue and the committed rows always describe the same complete
                            // set.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback runs before the exception is recorded, so the business
                            // rows are restored before any further work on the user-center side.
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Does the same as SetProperty04 but sets a list of column values on each row. It also
        /// skips the Id lookup when the condition column is the Id itself.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            string[] ids = null;
                            // name is lowercased before the comparison, so "Id", "ID" and "id" all
                            // take the shortcut, in which each value becomes an Id through
                            // ToString and null values stay null: values {5, null} give ids {"5",
                            // null}, and no check is made that those Ids exist. Any other column
                            // name goes through GetProperties, inside the transaction, to find the
                            // matching Ids.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name,values, tRoomUsePlanDetailEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // The count for each Id is added to the result, so the result counts
                            // updated rows across all Ids rather than the number of Ids given.
                            foreach (string id in ids)
                            {
                                string updateValue = manager.GetUpdateLog(id, parameters);
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateValue);
                            }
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Sets column updateField to a different value on each row, pairing ids and updateValues
        /// by position so that ids[i] receives updateValues[i]. For ids {"a","b"} and updateValues
        /// {"x","y"}, row a gets x, row b gets y, and the result is the sum of the two SetProperty
        /// counts. The whole loop runs in one business transaction.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined for this line, so either one being null throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",",ids) + "），对应更新（列"+updateField+"的值 " + string.Join(",",updateValues) + "）");

            int recordCount = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, this one writes a start entry before the
                    // work and then one entry per row during it.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // The length check runs before BeginTransaction, so mismatched arrays
                            // stop the call before any row is touched. For example, three ids with
                            // two values throw here. The exception is recorded here and again by
                            // each enclosing catch as it propagates.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                throw ex;
                            }

                            businessDbHelper.BeginTransaction();
                            // index keeps the position in ids so the matching updateValues element
                            // can be read. It advances once per id, after that row's log entry.
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The pair built for the description and the pair built for the
                                // update carry the same field and value, so the logged text
                                // matches what SetProperty then writes.
                                string updateValue = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                recordCount += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + updateValue);
                                index++;
                            }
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }

        /// <summary>
        /// Works like SetBatchProperties, but each row is selected by its Code: the pair
        /// (FieldCode, code) goes straight to the manager's SetProperty, with no Id resolved first.
        /// Nothing compares the array lengths. An updateValues array shorter than codes throws
        /// IndexOutOfRangeException at the first missing position, which rolls back the
        /// transaction, while extra updateValues are ignored.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务："+ serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes ) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int recordCount = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                           
                            businessDbHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // For codes {"c1","c2"} and updateValues {"5","6"}, the row with
                                // Code c1 gets 5 and the row with Code c2 gets 6. The counts
                                // reported for each code are added into recordCount.
                                recordCount += manager.SetProperty(new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // No update description is collected here. The entry records the
                                // code, the field and the new value directly, and it is written
                                // only after that code's update has returned.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code("+code+")，字段（"+updateField+"）：" + updateValues[index]);
                                index++;
                            }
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return recordCount;
        }

        /// <summary>
        /// Returns the targetField values of every row whose fieldName column is one of values, as
        /// an array. SetProperty04, SetProperty05 and BatchSetDeleteByCodes use the same manager
        /// call with FieldId as the target to turn keys into Ids.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] property;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            property = manager.GetProperties(fieldName,values, targetField);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }

        /// <summary>
        /// The list-of-conditions form. SetProperty03 uses the same manager call with FieldId as
        /// the target to gather the Ids it updates.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] property;

            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            property = manager.GetProperties(whereParameters, targetField);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return property;
        }
        /// <summary>
        /// Inserts one entity and returns AddEntity's result, which the log entry records as the
        /// new Id. statusCode becomes OKAdd and statusMessage is filled from it only after
        /// AddEntity returns, so the caller sees these values only for a completed insert; a
        /// failure arrives as the rethrown exception instead.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tRoomUsePlanDetailEntity entity,out string statusCode,out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string returnValue = string.Empty;
            // statusCode gets a value up front but statusMessage does not. The compiler accepts
            // this because every path that leaves without assigning statusMessage leaves by
            // throwing.
            statusCode = string.Empty; 
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            returnValue = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert so the entry can include the Id that was
                            // just returned.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Updates one entity and returns the count from UpdateEntity. The change description is
        /// built before the update runs, and the access entry, which combines entity.Id with that
        /// description, is written only after the update returns.
        /// </summary>
        public int Update(BaseUserInfo userInfo, tRoomUsePlanDetailEntity entity,out string statusCode,out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            // Must come before UpdateEntity, so the description is computed
                            // against the row as it was stored before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），"+updateLog);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Passes id to manager.SetDeleted and returns its count. No transaction is opened for this
        /// single call.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The entry is written before the business connection even opens, so a failed
                    // call still leaves it. SetDeletedByCode, in contrast, logs only after
                    // success.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            returnValue = manager.SetDeleted(id);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// The condition-pair form. Value must be non-null, because both the log line and the
        /// access entry call ToString on it before any business work runs.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            returnValue = manager.SetDeleted(parameter);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// The list form. The parameters are rendered once for the log line and once for the access
        /// entry, and the list itself goes to the manager unchanged.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            returnValue = manager.SetDeleted(parameters);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Builds the pair (FieldCode, code) and makes the same manager.SetDeleted(pair) call as
        /// SetDeleted02, returning its count. The access entry is written after the call, so it
        /// appears only when SetDeleted did not throw.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int count = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(tRoomUsePlanDetailEntity.FieldCode, code);
                            count = manager.SetDeleted(parameter);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

        /// <summary>
        /// Inserts all entities inside one business transaction, writes one log entry per insert,
        /// and commits only after the last one. The return value is the result of the last
        /// AddEntity call alone; earlier Ids appear only in the log entries. With an empty array
        /// the loop never runs, the result stays string.Empty, and statusCode still becomes OKAdd.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tRoomUsePlanDetailEntity[] entities,out string statusCode,out string statusMessage)
        {
            
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnValue = string.Empty;
            statusCode = string.Empty; 
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();

                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            foreach (tRoomUsePlanDetailEntity entity in entities)
                            {
                                // Each iteration overwrites returnValue. For three entities that
                                // receive Ids 11, 12 and 13, the method returns 13.
                                returnValue = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set before CommitTransaction. If the commit throws,
                            // the caller gets the exception rather than these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Updates all entities in one transaction and returns the sum of the UpdateEntity counts.
        /// Two entities reporting 1 each give 2, and an empty array returns 0 with status OKUpdate.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tRoomUsePlanDetailEntity[] entities,out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            foreach (tRoomUsePlanDetailEntity entity in entities)
                            {
                                // The description for each entity is taken just before that
                                // entity's own update, inside the same transaction.
                                string updateLog = manager.GetUpdateLog(entity);
                                returnValue += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Passes the whole ids array to a single manager.SetDeleted call inside a transaction,
        /// instead of looping over the Ids. The access entry listing all ids is written before the
        /// work begins and is not undone by a rollback.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ids is joined here and again for the access entry, so a null array throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",",ids));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            businessDbHelper.BeginTransaction();
                            returnValue = manager.SetDeleted(ids);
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

            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// Resolves codes to Ids with GetProperties on FieldCode, then deletes those Ids in one
        /// transaction. The lookup runs before BeginTransaction, so only the delete itself is
        /// transactional. The access entry lists the resolved Ids rather than the codes, and it is
        /// written only after the commit succeeds.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",",codes));
            int count = 0;
            // Declared before the using blocks. The lookup assigns it, and the same array is then
            // used for both the delete and the log entry.
            string[] ids =null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tRoomUsePlanDetailManager manager = new tRoomUsePlanDetailManager(businessDbHelper,userInfo);
                            ids = manager.GetProperties(tRoomUsePlanDetailEntity.FieldCode,codes, tRoomUsePlanDetailEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // For codes {"c1","c2"} resolving to ids {"7","9"}, this call receives
                            // {"7","9"}, and the count it reports becomes the method's result.
                            count = manager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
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
            
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return count;
        }

    }
}
