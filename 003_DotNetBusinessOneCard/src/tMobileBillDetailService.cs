/*
 * Serves tMobileBillDetail records over WCF: lookups, paged queries, inserts, updates and
 * delete-flag changes. Each call runs against the business database through
 * tMobileBillDetailManager, or through DbLogic for paging, while audit and exception entries go
 * over a separate user-center connection. Every public method follows one shape: StartDebug, a
 * LogUtil text line, open the user-center helper, open the business helper inside it, make the
 * data call, close both in finally blocks, then EndDebug and return. Failures are passed to
 * BaseExceptionManager.LogException over the user-center connection and rethrown, so EndDebug runs
 * only on success. Batch and multi-row writes begin a transaction on the business helper only, so
 * audit rows written through the user-center helper are not part of it.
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
    /// IncludeExceptionDetailInFaults makes WCF copy the details of the rethrown exceptions into
    /// the faults sent back to clients. Deriving from MarshalByRefObject lets the same object also
    /// be used by reference across remoting or application-domain boundaries. Apart from the three
    /// fields below, an instance keeps no state between calls: each method creates, opens and
    /// closes its own pair of helpers and its own manager.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class tMobileBillDetailService : MarshalByRefObject, ItMobileBillDetailService, ItMobileBillDetailServiceAuto
    {
        /// <summary>
        /// The service name goes with every BaseLogManager audit entry and into every LogUtil text
        /// line. This is how log rows written by this service are told apart from those of other
        /// services sharing the same log tables.
        /// </summary>
        private string serviceName = "tMobileBillDetail";
        /// <summary>
        /// This connection string is read from BaseSystemInfo once, when the instance is
        /// constructed, so later changes to BaseSystemInfo do not reach an existing instance. In
        /// this class the user-center connection only carries audit entries and exception records;
        /// no tMobileBillDetail data is read or written through it.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Business connection string, also read once at construction. Every manager and DbLogic
        /// call runs on a helper opened with it, and it is the only connection on which any method
        /// here begins a transaction.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Returns the rows whose fieldName column matches the list in values, ordered by
        /// FieldSortCode. For example, fieldName "Code" with values {"A","B"} is logged as Code in
        /// (A,B), and the manager is asked for the rows matching that list. The audit entry is
        /// added before the query runs, so a failed query still leaves an audit row.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug needs at the end of the method.
            // EndDebug sits after the using blocks, so any exception that leaves the method skips
            // it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw on this line, before any connection is
            // opened, and nothing is then written to the audit or exception logs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dataTable = new DataTable(tMobileBillDetailEntity.TableName);
            // The user-center helper is the outer scope and stays open for the whole call, because
            // both the audit entry and the exception logging in either catch block write through
            // it.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    // This audit entry only records that the call happened; it carries no details
                    // of the query result.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is nested inside the user-center scope, so a failure on
                    // the business side can still be logged through the user-center connection,
                    // which is already open.
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The third argument fixes the ordering to the FieldSortCode column;
                            // this overload takes no sort from the caller.
                            dataTable = manager.GetDataTable(fieldName, values, tMobileBillDetailEntity.FieldSortCode);
                            // WCF cannot serialize a DataTable whose TableName is empty. The name
                            // is therefore set again on the table the manager returned, whatever
                            // name that table came back with.
                            dataTable.TableName = tMobileBillDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // The failure is logged over the user-center helper rather than
                            // businessHelper, so logging does not depend on the business
                            // connection that may just have failed.
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            // The rethrown exception reaches the outer catch below, which passes
                            // it to LogException again before it leaves the method.
                            throw exception;
                        }
                        finally
                        {
                            // Close runs on both success and failure. The using block then
                            // disposes the helper when the scope ends.
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches anything thrown in this scope: the user-center open, the audit
                    // write, and whatever the inner catch rethrew.
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            // EndDebug closes the timing that StartDebug opened. It is reached only when no
            // exception escaped the using blocks.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Runs a free-form query. selectField and whereSql are handed to the manager as text, and
        /// a null or empty sort falls back to FieldSortCode. For example, a call with whereSql set
        /// and sort left null is sent to the manager with sort equal to FieldSortCode. Null
        /// selectField and whereSql are passed through unchanged, and the manager decides what they
        /// mean.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // string.IsNullOrEmpty covers both the default argument (null) and an explicit "", so
            // neither one reaches the manager as a sort.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMobileBillDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tMobileBillDetailEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // Unlike the first overload, the caller controls the column list and
                            // the condition here. Only the sort has a default.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tMobileBillDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Same query as the previous overload, except that the condition is a list of column/value
        /// pairs instead of SQL text. ConvertUtil.ParametersToString only formats the pairs for the
        /// LogUtil line. The pairs themselves go to the manager unchanged, and an empty or null
        /// sort is again replaced by FieldSortCode.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                sort = tMobileBillDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tMobileBillDetailEntity.TableName);
            // This overload calls GetHelper with the database type alone; the older methods above
            // also pass a second, null argument.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The pair list goes to the manager exactly as the caller built it;
                            // this method does not check or reorder it.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tMobileBillDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Returns one page of rows, together with the total row count through recordCount. The
        /// page is read by DbLogic.GetDataTableByPage on the business connection, not through the
        /// manager. sort is not defaulted here, and pageIndex and pageSize are passed on without
        /// range checks, so their meaning comes entirely from DbLogic.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Concat with an object array is used because pageIndex is an int; null
            // selectField, whereSql or sort simply print as empty text.
            LogUtil.WriteLog(string.Concat(new object[] { " User: ", userInfo.RealName, "，服务：", this.serviceName, "，方法：取分页数据表01，分页取DT：", selectField, "，条件：", whereSql, "，排序：", sort, "，页：", pageIndex }));
            DataTable dataTable = new DataTable(tMobileBillDetailEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            // recordCount is an out parameter and is assigned only by this call.
                            // If the call throws, the method throws as well, so a caller never
                            // sees an unassigned count. The table name and the FieldId column name
                            // are passed together with the caller's sort, paging values, columns,
                            // condition and group.
                            dataTable = DbLogic.GetDataTableByPage(businessHelper, out recordCount, tMobileBillDetailEntity.TableName, tMobileBillDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tMobileBillDetailEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// Loads a single entity by id through manager.GetEntity. Whatever the manager returns for
        /// an unknown id is passed back unchanged, because this method adds no check of its own.
        /// </summary>
        public tMobileBillDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Starts as null and is replaced by the manager's result; on failure the method throws
            // instead of returning it.
            tMobileBillDetailEntity entity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Loads a single entity by its code through manager.GetEntityByCode. As with GetEntity,
        /// the result is returned exactly as the manager gives it, including for a code that
        /// matches no row.
        /// </summary>
        public tMobileBillDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tMobileBillDetailEntity entity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// Looks up the Id column of the row whose Code column equals code. The lookup is a
        /// single-pair GetProperty call on the manager with FieldCode as the condition and FieldId
        /// as the target column.
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string result = tMobileBillDetailEntity.FieldId;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // Builds the condition as the pair (FieldCode, code) and asks the
                            // manager for the FieldId column of the row it matches.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldCode, code), tMobileBillDetailEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Looks up the Name column of the row whose Code column equals code, using the same
        /// single-pair GetProperty call as GetIdByCode but with FieldName as the target. Its audit
        /// label is the same text that GetNameById uses. The two are told apart in the log only by
        /// the MethodBase that BaseLogManager also receives.
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result = tMobileBillDetailEntity.FieldId;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The condition is on FieldCode and the returned column is FieldName,
                            // so the lookup goes code to name.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldCode, code), tMobileBillDetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Looks up the Name column of the row whose Id column equals Id. It uses the same manager
        /// call as GetNameByCode, with FieldId as the condition column instead of FieldCode.
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result = tMobileBillDetailEntity.FieldId;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The condition is on FieldId here, so this is the id-to-name
                            // counterpart of the call in GetNameByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldId, Id), tMobileBillDetailEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads one caller-chosen column, targetField, from the row whose Id equals id. The three
        /// GetNameBy/GetIdBy methods above are fixed special cases of this same manager call.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result = tMobileBillDetailEntity.FieldId;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // targetField goes to the manager exactly as the caller passed it;
                            // this method does not check it against the entity's field constants.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads targetField from the row matching one caller-supplied column/value pair. The pair
        /// is passed to the manager unchanged. The Key and Value are also written into the LogUtil
        /// line.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called while building the log text, so a pair with a
            // null Value throws here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result = tMobileBillDetailEntity.FieldId;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Reads targetField using a list of column/value pairs as the condition. How the pairs are
        /// combined is decided by manager.GetProperty, not by this method.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result = tMobileBillDetailEntity.FieldId;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates the columns in parameters on the row with the given id and returns the manager's
        /// result. The change log is built first, then the update runs, and the audit entry is
        /// written last. If the update fails, no audit entry is written for it. There is no
        /// transaction, so the single SetProperty call is the whole unit of work.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 // No audit entry is added at the start of this method; the only one is written after the update,
 // with the change description.
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the business database reflects the row before this change. Putting
                            // it after the update would describe the already-updated row.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The audit text joins the id and the change log built above, so the
                            // audit row records what was changed, not just that the call happened.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates the row found by a single column/value pair. The pair is first turned into one
        /// id through the manager's GetProperty on FieldId, and that id is then updated exactly as
        /// in the id overload. Only that one id is touched, even where SetProperty03, which loops
        /// over GetProperties, would reach several rows.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The id lookup and the update run as separate manager calls with no
                            // transaction around them.
                            string id = manager.GetProperty(whereParameter, tMobileBillDetailEntity.FieldId);
                            // The change log is again built before the update, for the same reason
                            // as in the id overload.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Applies the same column updates to every row matched by the whereParameters list. Each
        /// id returned by GetProperties gets its own change log, update and audit entry, and the
        /// per-row results are summed. For example, three matching ids whose updates each return 1
        /// give a result of 3. No transaction is used, so rows updated before a failure stay
        /// updated.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // GetProperties runs once; the foreach then walks the returned id
                            // array in order, one row per pass.
                            foreach (string id in manager.GetProperties(whereParameters, tMobileBillDetailEntity.FieldId))
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // += accumulates across rows; a list that matches no rows leaves
                                // result at 0.
                                result += manager.SetProperty(id, parameters);
                                // One audit entry is written per row, right after that row's
                                // update, so the audit rows match the rows updated so far.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates one column/value pair on every row whose name column is in values, inside one
        /// business-database transaction. The ids come from GetProperties on FieldId. Each id then
        /// gets a change log, an update and an audit entry, and the per-row results are summed. A
        /// failure on any row rolls back every update. Audit rows already written through the
        /// user-center helper are outside that transaction.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on values throws for a null array, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the id lookup, so both the lookup
                            // and every update run inside it.
                            businessHelper.BeginTransaction();
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            foreach (string id in manager.GetProperties(name, values, tMobileBillDetailEntity.FieldId))
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every row has been updated and logged; a
                            // throw anywhere in the loop skips it and reaches the rollback below.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rollback undoes the business updates only. The audit entries were
                            // written through helper, which has no transaction, so they are not
                            // removed.
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Like the previous overload, but with a list of updates per row, and with a shortcut when
        /// name is "id". In that case values are used directly as the ids, without a lookup.
        /// Otherwise the ids come from GetProperties on FieldId. All updates run in one transaction
        /// and the per-row results are summed.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            businessHelper.BeginTransaction();
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            string[] properties = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all take the
                            // shortcut. A null name throws here, inside the try, and the
                            // transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // For any other column name, the ids are resolved by matching name
                                // against values in the business database.
                                properties = manager.GetProperties(name, values, tMobileBillDetailEntity.FieldId);
                            }
                            else
                            {
                                // Each value is converted to its string form, and null stays null
                                // instead of becoming an empty string. For example, values {5,
                                // null} become {"5", null}, and the null id is still passed to
                                // GetUpdateLog and SetProperty.
                                properties = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // Each id gets its change log before its update, and its audit entry
                            // after, as in the other multi-row overloads.
                            foreach (string id in properties)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets updateField on each row in ids to the value at the same position in updateValues,
        /// inside one transaction. For example, ids {"a","b"} with updateValues {"1","2"} set row a
        /// to "1" and row b to "2". The per-row results are summed. A mismatch in array lengths is
        /// rejected before any update runs.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log text here, so a null ids or updateValues array
            // throws before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    // This audit entry marks the start of the batch; per-row entries follow in the
                    // loop.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The length check runs before the transaction starts and before any
                            // update. With 3 ids and 2 values, it throws and no row is changed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exception;
                                exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here directly, and then thrown into the
                                // catch blocks below.
                                BaseExceptionManager.LogException(helper, userInfo, exception);
                                throw exception;
                            }
                            businessHelper.BeginTransaction();
                            // index advances in step with the foreach, so the n-th id is paired
                            // with updateValues[n].
                            int index = 0;
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // Each row is updated with a single (updateField, value) pair,
                                // built the same way as the pair passed to GetUpdateLog just
                                // above.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                index++;
                            }
                            // Commit runs once, after every pair has been applied; any failure in
                            // the loop goes to the rollback instead.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Sets updateField on the row for each code to the value at the same position, inside one
        /// transaction. Unlike SetBatchProperties, this updates by a (FieldCode, code) condition
        /// without resolving ids first, and builds no change log. The audit entry records the code
        /// and the new value instead. The lengths are not compared: fewer values than codes makes
        /// updateValues[index] throw and rolls the batch back, while extra values are never read.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            businessHelper.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // Both the condition and the new value are single pairs, so each
                                // code goes through one manager call; result sums the values that
                                // call returns.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // The audit text holds the raw new value, not a before/after
                                // description, because no GetUpdateLog call is made in this
                                // method.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                index++;
                            }
                            // Commit covers all codes at once; a failure on any code rolls back
                            // the earlier ones too.
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Returns the targetField values of every row whose fieldName column is in values. This is
        /// the same lookup the multi-row SetProperty overloads and BatchSetDeleteByCodes use to
        /// turn codes or other keys into ids. The audit entry is written before the query.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] properties = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The array comes back exactly as the manager returns it; its order
                            // and what happens when nothing matches are decided there.
                            properties = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return properties;
        }

        /// <summary>
        /// Returns the targetField values of every row matching the whereParameters list. This is
        /// the list-condition counterpart of the previous overload, and SetProperty03 uses the same
        /// manager call to find the ids it updates.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] properties = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            properties = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return properties;
        }

        /// <summary>
        /// Inserts one entity and returns the manager's AddEntity result, which the audit text
        /// records as the new Id. statusCode is set to StatusCode.OKAdd, and statusMessage is the
        /// manager's text for that code. Both out values are assigned only on the success path; a
        /// failure throws instead. No transaction is used, and the audit entry follows a successful
        /// insert.
        /// </summary>
        public string Add(BaseUserInfo userInfo, tMobileBillDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode starts as an empty string and becomes OKAdd only after AddEntity returns.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            result = manager.AddEntity(entity);
                            // The status code is fixed text, not a value returned by AddEntity, so
                            // a successful insert always reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates one entity and returns the manager's UpdateEntity result. The change log is
        /// built before the update so that it can describe what the entity changes. statusCode
        /// becomes OKUpdate, and statusMessage the manager's text for it, only after the update
        /// returns.
        /// </summary>
        public int Update(BaseUserInfo userInfo, tMobileBillDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // updateLog is declared before the using scopes but only used inside them; it stays
            // empty unless GetUpdateLog runs.
            string updateLog = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // Building the log before UpdateEntity means it is computed against
                            // the stored row as it was before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is converted to text for the audit entry, so the audit row
                            // names the updated record.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks one row, by id, as deleted through manager.SetDeleted and returns its result. The
        /// audit entry, including the id, is written before the change, so a failed attempt is
        /// still recorded.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The second argument is passed as false; its meaning is defined by
                            // the manager.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks as deleted the rows matching one column/value pair. The pair is wrapped in a
        /// one-element array, because the manager's SetDeleted takes an array of pairs. The audit
        /// entry is written first.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in GetProperty02, a null parameter.Value throws from ToString here, before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    // The condition is formatted again for the audit entry, in the same Key=Value
                    // shape as the LogUtil line.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The single pair becomes a one-element array; SetDeletedByCode builds
                            // its condition the same way.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks as deleted the rows matching a list of column/value pairs, passing false as the
        /// second argument. The formatted pair list is written to both the text log and the audit
        /// entry before the manager call.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks as deleted the rows whose Code column equals code, through a one-element pair
        /// array built from FieldCode. Unlike the other SetDeleted overloads, the audit entry is
        /// written after the change, so a failed call leaves no audit row.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // Same pair-array form as SetDeleted02, with the condition fixed to
                            // FieldCode.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tMobileBillDetailEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Inserts every entity in the array inside one transaction. result is overwritten on each
        /// pass, so the method returns the AddEntity result of the last entity only. An empty array
        /// returns string.Empty, yet still reports OKAdd. A failure on any entity rolls back all
        /// the inserts, but the audit rows already written stay.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tMobileBillDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            businessHelper.BeginTransaction();
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // Entities are added in array order, each followed by its own audit
                            // entry naming the returned Id.
                            foreach (tMobileBillDetailEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status values are set after the loop, but before the commit; if
                            // the commit throws, the method throws and the caller never sees them.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Updates every entity in the array inside one transaction and returns the sum of the
        /// UpdateEntity results. For example, two entities each returning 1 give 2. Each entity's
        /// change log is built before its update. A failure on any entity rolls back all the
        /// updates.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tMobileBillDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            businessHelper.BeginTransaction();
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            foreach (tMobileBillDetailEntity entity in entities)
                            {
                                // Taken before UpdateEntity for each entity, so every log
                                // describes the change against the row as stored before this batch
                                // touched it.
                                string updateLog = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is reported whenever the loop finishes, including for an
                            // empty array with a result of 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks every row in ids as deleted with a single manager call inside one transaction,
        /// passing false as the second argument. The joined id list goes to the audit entry before
        /// the change.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    // string.Join on a null ids array would already have thrown on the LogUtil
                    // line above, so by this point ids is not null.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The transaction wraps a single manager call, so a partial failure
                            // inside that call rolls back everything it changed.
                            businessHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Marks as deleted the rows whose codes are in codes. The codes are first resolved to ids
        /// with GetProperties on FieldCode/FieldId, and those ids are then passed to SetDeleted in
        /// a transaction. The audit entry, listing the resolved ids, is written only after a
        /// successful commit.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // ids is declared outside the using scopes, but it is only read inside them, after the
            // lookup has assigned it.
            string[] ids = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
 helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
 businessHelper.Open(this.BusinessDbConnection);
                            tMobileBillDetailManager manager = new tMobileBillDetailManager(businessHelper, userInfo);
                            // The lookup runs before BeginTransaction, so it reads outside the
                            // transaction that protects the delete.
                            ids = manager.GetProperties(tMobileBillDetailEntity.FieldCode, codes, tMobileBillDetailEntity.FieldId);
                            businessHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessHelper.CommitTransaction();
                            // Logging after the commit means the audit row lists exactly the ids
                            // whose deletion was committed.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            businessHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(helper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
    }
}
