/*
 * Serves tRentRecordDetail data as a service: table and paged reads, single and multi-column
 * lookups, column updates, adds, updates and delete-flag changes. Each public method follows one
 * path. It starts a debug timer and writes a text log line. It then opens a helper on the
 * user-center database and, inside it, a helper on the business database. The actual work goes to
 * a tRentRecordDetailManager built on the business helper (DbLogic for paging), and both helpers
 * are closed in reverse order. The user-center helper stays open for the whole call because audit
 * entries (BaseLogManager) and exception entries (BaseExceptionManager) are written through it.
 * The Batch* and SetBatch* methods and the name/values SetProperty overloads begin a transaction
 * on the business helper only.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the details of an unhandled exception into the
    /// fault returned to the client, so the exceptions each method rethrows reach callers with
    /// their content. Deriving from MarshalByRefObject lets an instance be used by reference across
    /// application domains. One set of methods serves both implemented interfaces.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class tRentRecordDetailService : MarshalByRefObject, ItRentRecordDetailService, ItRentRecordDetailServiceAuto
    {
        /// <summary>
        /// Identifies this service in every text log line and in every BaseLogManager entry written
        /// by the methods below.
        /// </summary>
        private string serviceName = "tRentRecordDetail";
        /// <summary>
        /// Both connection strings are read from BaseSystemInfo once, when the instance is
        /// constructed. A later change to BaseSystemInfo therefore does not reach an instance that
        /// already exists.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Every manager and DbLogic call runs on a helper opened with this string, while the
        /// user-center string above backs only the audit and exception logging calls.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Hands fieldName and the values array to the manager's GetDataTable, always with
        /// FieldSortCode as the sort, since this overload takes no sort argument. userInfo must be
        /// non-null because the log line reads RealName. values must be non-null because
        /// string.Join throws ArgumentNullException on a null array. For example, fieldName "Id"
        /// with values {"3","8"} logs the condition as Id in (3,8).
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug receives at the end. The pair
            // brackets the whole call, connection opening and closing included.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Only an initial value: on success it is replaced by the manager's table, and on
            // failure the exception leaves the method, so this empty table is never the one
            // returned.
            DataTable dtResult = new DataTable(tRentRecordDetailEntity.TableName);
            // The user-center helper is created first and disposed last because the audit call and
            // both catch blocks need it for as long as the business work runs.
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    // In the read methods the audit entry is written before the query runs, so a
                    // call is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center one. It is therefore
                    // closed and disposed first, while the user-center connection is still
                    // available for logging any error from it.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            dtResult = entityManager.GetDataTable(fieldName, values, tRentRecordDetailEntity.FieldSortCode);
                            // The table name is set again after the call, so clients receive a
                            // table named after the entity whatever name the manager gave it.
                            dtResult.TableName = tRentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception here is logged through the still-open user-center
                            // helper and rethrown. It then passes through the outer catch, which
                            // calls LogException again before rethrowing to the caller.
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs in finally so the business connection is released on both
                            // success and failure. Dispose at the end of the using block follows
                            // it.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after every audit and exception
                    // entry for this call has been written.
                    UserCenterDbHelper.Close();
                }
            }
            // Reached only on the success path: an exception leaves the method through the catch
            // blocks before EndDebug runs.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }

        /// <summary>
        /// Passes the column list, filter text and sort text to the manager unchanged, apart from
        /// the sort default below. For example, sort "" or null becomes FieldSortCode, while a
        /// caller's non-empty sort string is kept as given.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line is written before the sort default is applied, so it shows the sort
            // exactly as received, empty when the default is about to be used.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // IsNullOrEmpty treats null and "" alike, so both fall back to the entity's sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRentRecordDetailEntity.FieldSortCode;
            }
            DataTable dtResult = new DataTable(tRentRecordDetailEntity.TableName);
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The three strings go to the manager in the same order they arrived:
                            // selectField, whereSql, sort.
                            dtResult = entityManager.GetDataTable(selectField, whereSql, sort);
                            dtResult.TableName = tRentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }

        /// <summary>
        /// Same flow as the string-filter overload, but the filter is a list of column/value pairs.
        /// ConvertUtil.ParametersToString renders them for the log line. An empty sort again falls
        /// back to FieldSortCode.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString turns the pair list into text for this log line only; the list
            // itself is what reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = tRentRecordDetailEntity.FieldSortCode;
            }
            DataTable dtResult = new DataTable(tRentRecordDetailEntity.TableName);
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The manager overload takes selectField before the parameter list,
                            // the reverse of this method's own argument order, so the arguments
                            // are reordered here.
                            dtResult = entityManager.GetDataTable(selectField, parameters, sort);
                            dtResult.TableName = tRentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }

        /// <summary>
        /// Pages with DbLogic directly instead of the entity manager, passing the entity table name
        /// and FieldId along with the caller's arguments. Unlike the GetDataTable overloads, sort
        /// is not defaulted, so null or empty is passed on as given. pageIndex and pageSize are
        /// forwarded unchanged, and recordCount is filled only by the DbLogic call.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the log; pageSize and group do not appear in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dtResult = new DataTable(tRentRecordDetailEntity.TableName);
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // recordCount is assigned only by this call. If it throws, the
                            // exception leaves the method, which is the only way the compiler lets
                            // an out parameter stay unassigned.
                            dtResult = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tRentRecordDetailEntity.TableName, tRentRecordDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // As in the other table reads, the name is reset so the returned table
                            // carries the entity's table name.
                            dtResult.TableName = tRentRecordDetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dtResult;
        }

        /// <summary>
        /// Returns the entity the manager builds for id. The local starts as null and ends as
        /// whatever manager.GetEntity returned, so a caller sees the manager's result for an id
        /// with no row.
        /// </summary>
        public tRentRecordDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must be non-null here as in every method, because RealName is read to build
            // the log line before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tRentRecordDetailEntity t_RentRecordDetailEntity = null;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The only business call in this method; every other step is logging,
                            // timing and connection handling.
                            t_RentRecordDetailEntity = entityManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return t_RentRecordDetailEntity;
        }

        /// <summary>
        /// Same flow as GetEntity, with the lookup done by the manager's GetEntityByCode on the
        /// given code instead of the id.
        /// </summary>
        public tRentRecordDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tRentRecordDetailEntity t_RentRecordDetailEntity = null;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The code string goes to the manager as received; null or empty is
                            // not checked here.
                            t_RentRecordDetailEntity = entityManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return t_RentRecordDetailEntity;
        }

        /// <summary>
        /// Reads the FieldId column for the code: the condition is the single pair (FieldCode,
        /// code) and the target column is FieldId. For example, code "R01" becomes the condition
        /// (FieldCode, "R01") with FieldId as the column read back.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the manager call. The compiler accepts this because every
            // other path out of the try blocks ends in a throw.
            string result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // GetProperty takes one condition pair and one target column name and
                            // returns a single string.
                            result = entityManager.GetProperty(new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldCode, code), tRentRecordDetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Same shape as GetIdByCode, but the target column is FieldName, so the name stored for
        /// the code is returned instead of the id.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The condition is still on FieldCode; only the target column differs
                            // from GetIdByCode.
                            result = entityManager.GetProperty(new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldCode, code), tRentRecordDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads FieldName with the condition placed on FieldId instead of FieldCode. The Id
        /// parameter is used as the condition value without conversion.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The id string is wrapped as the object value of the pair; no type
                            // conversion happens here.
                            result = entityManager.GetProperty(new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldId, Id), tRentRecordDetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Generic single-column read by id: the condition is (FieldId, id) and targetField is any
        /// column name the caller chooses, passed through unchanged.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // targetField reaches the manager exactly as the caller sent it; no
                            // check against the entity's field constants is made here.
                            result = entityManager.GetProperty(new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads targetField for an arbitrary single condition supplied by the caller.
        /// parameter.Value must be non-null, because the log line calls ToString on it before any
        /// connection is opened.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The caller's pair is handed to the manager as is, so the key names
                            // the condition column and the value is the value it is compared with.
                            result = entityManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads targetField under a list of condition pairs; the list is rendered into the log
        /// line by ParametersToString and passed to the manager unchanged.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The manager overload taking a pair list returns one string, like the
                            // single-pair overload above.
                            result = entityManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets the columns and values in parameters on the row with id and returns the manager's
        /// SetProperty result. No audit entry is written before the work, so one appears only when
        /// the update succeeds.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The update log is built before SetProperty runs, so it is produced
                            // from the row as it stands before the change. Moving it after the
                            // update would base it on the already-changed row.
                            string updateLog = entityManager.GetUpdateLog(id, parameters);
                            result = entityManager.SetProperty(id, parameters);
                            // Written after the update, with the id and the update log text, so
                            // the audit entry exists only for updates that completed.
                            BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id +")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Resolves the condition to an id first and then updates that id. GetProperty returns a
        /// single string, so one id is updated per call; SetProperty03 below collects every
        /// matching id instead.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The id is read with the condition pair and FieldId as the target
                            // column; that string then drives both the update log and the update.
                            string Id = entityManager.GetProperty(whereParameter, tRentRecordDetailEntity.FieldId);
                            // As in SetProperty01, the log is built before the change is made.
                            string updateLog = entityManager.GetUpdateLog(Id, parameters);
                            result = entityManager.SetProperty(Id, parameters);
                            BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + Id +")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Collects the ids of all rows meeting the condition list, then updates them one by one
        /// and adds up the per-row results. For example, two matching ids whose SetProperty calls
        /// each return 1 give a result of 2. No transaction is begun in this overload.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // GetProperties returns a string array of FieldId values; an empty
                            // array skips the loop and leaves result at 0.
                            var Ids = entityManager.GetProperties(whereParameters, tRentRecordDetailEntity.FieldId);
                            foreach (string Id in Ids)
                            {
                                string updateLog = entityManager.GetUpdateLog(Id, parameters);
                                result += entityManager.SetProperty(Id, parameters);
                                // One audit entry is written per updated id, each carrying that
                                // id's own update log.
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + Id +")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Finds the ids whose name column holds one of values, then applies the single update pair
        /// to each inside one business-database transaction. The return value is the sum of the
        /// per-row SetProperty results. values must be non-null because string.Join in the log line
        /// throws on a null array.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) +"），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the id lookup, so the lookup and every
                            // update in the loop run within it. The commit happens only after the
                            // whole loop.
                            dbHelper.BeginTransaction();
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            var Ids = entityManager.GetProperties(name, values, tRentRecordDetailEntity.FieldId);
                            foreach (string Id in Ids)
                            {
                                // This GetUpdateLog overload takes one pair, matching the single
                                // update pair applied on the next line.
                                string updateLog = entityManager.GetUpdateLog(Id, parameter);
                                result += entityManager.SetProperty(Id, parameter);
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + Id + ")：" + updateLog);
                            }
                            // Committed only after every id has been updated; an exception in any
                            // iteration goes to the catch, which rolls the transaction back.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged, so the business
                            // connection's changes are undone before the exception propagates.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Like SetProperty04 but applies a list of update pairs per row. When name is "id" in any
        /// letter case, values are used directly as the ids instead of being looked up. The whole
        /// loop runs in one transaction and the per-row results are summed.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            string[] Ids = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all take the
                            // direct branch. Any other column name triggers a lookup of matching
                            // FieldId values. name must be non-null because ToLower is called on
                            // it.
                            if (name.ToLower() != "id") Ids = entityManager.GetProperties(name, values, tRentRecordDetailEntity.FieldId);
                            else
                                Ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // Each id, whether looked up or converted, goes through the same
                            // log-then-update-then-audit sequence as in SetProperty04.
                            foreach (string Id in Ids)
                            {
                                string updateLog = entityManager.GetUpdateLog(Id, parameters);
                                result += entityManager.SetProperty(Id, parameters);
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(),"更新(id:" + Id + ")：" + updateLog);
                            }
                            // One commit covers every id in the array; a failure on any of them
                            // reaches the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Pairs ids[i] with updateValues[i] and writes each value into updateField on the matching
        /// row, all in one transaction; the per-row results are summed. For example, ids {"a","b"}
        /// with updateValues {"1","2"} sets updateField to "1" on row a and "2" on row b.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays must be non-null, because string.Join throws on a null array while this
            // log line is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);

                    // This "start" audit entry is written before the length check and before any
                    // update, so it is recorded even when the call then fails.
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);

                            // Checked before BeginTransaction, so a mismatch stops the call before
                            // any row changes. For example, three ids with two update values throw
                            // here. The exception is logged and then thrown into the catch below.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            // The transaction starts only after validation, so the loop's updates
                            // are committed or rolled back together.
                            dbHelper.BeginTransaction();

                            // i walks updateValues in step with the foreach over ids, giving each
                            // id the value at the same position.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The single-pair log is built before the update, from the row as
                                // it stands before the change, using the value that the next line
                                // writes.
                                string log = entityManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += entityManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id +")：" + log);
                                i += 1;
                            }
                            // The commit runs after the loop finishes, so a failure on any id
                            // rolls back the updates already made for earlier ids.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates by code rather than id: each codes[i] is the condition and updateValues[i] the
        /// new value for updateField, all in one transaction. There is no length check, so
        /// updateValues needs at least as many entries as codes. A shorter array raises
        /// IndexOutOfRangeException inside the loop, which is caught and rolled back.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays must be non-null, because string.Join throws on a null array while this
            // log line is built.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and before the
                            // loop, so every code's update belongs to it.
                            dbHelper.BeginTransaction();

                            int i = 0;
                            foreach (string code in codes)
                            {
                                // This SetProperty overload takes a condition pair and an update
                                // pair, so no id lookup or update log is built. The audit text
                                // records the code, the field and the new value instead.
                                result += entityManager.SetProperty(new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Advances the shared position so the next code takes the next
                                // value.
                                i += 1;
                            }
                            // Commits once after the loop; an exception from any code rolls back
                            // the updates made for earlier codes.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Returns the targetField values of the rows whose fieldName column holds one of values,
        /// as a string array. The log line renders the condition as fieldName in (v1,v2,...), so
        /// values must be non-null.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The manager returns the array directly; it is passed to the caller
                            // without change.
                            result = entityManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Array form of GetProperty03: the condition list is passed through, and every matching
        /// row's targetField value comes back in one string array.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The same manager overload is what SetProperty03 uses to collect ids,
                            // here with a caller-chosen target column.
                            result = entityManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Inserts one entity and returns the id string from AddEntity. statusCode is set to the
        /// OKAdd name and statusMessage to the manager's text for it, both only after the insert
        /// succeeds. On failure the exception leaves the method, so callers never read these out
        /// values.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tRentRecordDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Starts empty and is replaced by AddEntity's return value once the insert succeeds.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            result = entityManager.AddEntity(entity);
                            // ToString on the enum member gives its name, and that name is what
                            // GetStateMessage receives on the next line.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and includes the new id,
                            // so only completed inserts are recorded.
                            BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")" );
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates one entity and returns UpdateEntity's result. The status pair is set as in Add,
        /// but from OKUpdate. The update log is built before the update so it is produced from the
        /// stored row as it was before the change.
        /// </summary>
        public int Update(BaseUserInfo userInfo, tRentRecordDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared at method scope and filled inside the try; it is read only by the audit
            // call after the update.
            string updateLog = string.Empty;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // Must stay before UpdateEntity: the log is produced from the row
                            // before the change, and after the update the stored values would
                            // already be the new ones.
                            updateLog = entityManager.GetUpdateLog(entity);
                            result = entityManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // Written after the update, with the entity's Id and the update log
                            // text; a failed update leaves no audit entry from this method.
                            BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets the delete state of the row with id through the manager's SetDeleted, passing false
        /// as the second argument, and returns its result. The audit entry is written before the
        /// change is attempted.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    // Written before the business helper is opened, so the entry exists even if
                    // the delete-state change then fails.
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // A single manager call, so no transaction is begun for this one-row
                            // change.
                            result = entityManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Single-condition form: the pair is wrapped in a one-element array for the manager's
        /// SetDeleted. parameter.Value must be non-null, because both the log line and the audit
        /// text call ToString on it before the change.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    // As in SetDeleted01, the audit entry precedes the change and records the
                    // condition as key=value text.
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The one-element array is the only argument; unlike the id and list
                            // overloads, no false flag is passed here.
                            result = entityManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// List form: the condition pairs are passed to the manager's SetDeleted with false as the
        /// second argument. The audit entry records the parameters as text before the change is
        /// attempted.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // Every pair in the list goes to the manager in one call, so no loop
                            // or transaction is needed in this method.
                            result = entityManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets the delete state of the row or rows with the given code, using a one-element
        /// condition array on FieldCode. Unlike the other SetDeleted overloads, the audit entry is
        /// written after the change, so it appears only on success.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The condition is built here from FieldCode and code, so callers pass
                            // only the code string.
                            result = entityManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRentRecordDetailEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Inserts each entity in order inside one transaction and returns the id of the last one
        /// added, since result is overwritten on every pass. For example, three entities given ids
        /// "11", "12" and "13" return "13". An empty array adds nothing, returns string.Empty, and
        /// still reports OKAdd.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tRentRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the manager is created and covers
                            // every AddEntity call in the loop.
                            dbHelper.BeginTransaction();
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            foreach (tRentRecordDetailEntity entity in entities)
                            {
                                result = entityManager.AddEntity(entity);
                                // One audit entry per entity, carrying the id just returned by
                                // AddEntity.
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // The status pair is filled before the commit. If the commit throws,
                            // the catch rolls back and rethrows, so callers never read those
                            // values.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates each entity in order inside one transaction and returns the sum of the
        /// UpdateEntity results. For example, three entities each returning 1 give 3. Each entity's
        /// update log is built before its own update.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tRentRecordDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            foreach (tRentRecordDetailEntity entity in entities)
                            {
                                // Built per entity before its update, so each log is produced from
                                // that row as it stands before the change.
                                string updateLog = entityManager.GetUpdateLog(entity);
                                result += entityManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = entityManager.GetStateMessage(statusCode);
                            // The commit follows the last update and the status assignment; any
                            // failure before this point leads to the rollback below.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets the delete state of all ids with one manager call inside a transaction and returns
        /// that call's result. ids must be non-null because string.Join reads it for the log line
        /// and the audit text.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    // The audit entry lists every requested id and is written before the change,
                    // so it records the request even when the change fails.
                    BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // The whole array goes to the manager at once, with false as the
                            // second argument, as in SetDeleted01.
                            result = entityManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Translates the codes to ids first and then sets the delete state of those ids inside a
        /// transaction. The audit entry, written after the commit, lists the ids actually found
        /// rather than the codes. For example, codes {"A","B"} resolving to ids {"4","9"} produce
        /// the audit text Id：4,9.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared at method scope and filled only by the lookup inside the business block;
            // its last use is the audit call after the commit.
            string[] ids = null;
            using (IDbHelper UserCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    UserCenterDbHelper.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            var entityManager = new tRentRecordDetailManager(dbHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it reads through the
                            // business helper outside the transaction. Codes that match no row add
                            // no id to the array.
                            ids = entityManager.GetProperties(tRentRecordDetailEntity.FieldCode, codes, tRentRecordDetailEntity.FieldId);
                            dbHelper.BeginTransaction();
                            result = entityManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // Placed after the commit, so the entry is written only when the
                            // delete-state change has been committed.
                            BaseLogManager.Instance.Add(UserCenterDbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(UserCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    UserCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
