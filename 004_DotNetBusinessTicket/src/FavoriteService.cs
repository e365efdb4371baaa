/*
 * Serves the Favorite records of the business database as a WCF service. Every public method
 * follows one template: start timing with StartDebug, open a user-center connection, then open a
 * business connection inside it. The work is handed to a FavoriteManager (or to DbLogic for
 * paging) built on the business connection, and then both connections are closed and EndDebug is
 * called. The user-center connection only receives operation logs through BaseLogManager and error
 * records through BaseExceptionManager. All Favorite reads and writes use the business connection,
 * and methods that call BeginTransaction commit once after their loop and roll back in the inner
 * catch.
 */
namespace DotNet.Business.Ticket
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;

    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put the details of an unhandled exception into the
    /// fault returned to the client, so the exceptions every method below rethrows reach the caller
    /// with their messages. Deriving from MarshalByRefObject lets an instance be used by reference
    /// across application domain boundaries.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults=true)]
    public class FavoriteService : MarshalByRefObject, IFavoriteService, IFavoriteServiceAuto
    {
        /// <summary>
        /// Passed as the service-name argument to every BaseLogManager.Add call in this class, so
        /// all log entries written here carry the same tag. No method below assigns it.
        /// </summary>
        private string serviceName = "Favorite";
        /// <summary>
        /// Copied from BaseSystemInfo once, when the instance is constructed, and used by every
        /// method to open the user-center helper. A later change to BaseSystemInfo therefore does
        /// not reach an instance that already exists, while the database type is still read from
        /// BaseSystemInfo on each call.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the Favorite rows, captured at
        /// construction like the user-center string above. BusinessDbType, by contrast, is read
        /// freshly each time a business helper is created.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Fetches Favorite rows filtered on fieldName against the values array and ordered by the
        /// sort-code column, returned as a DataTable named after the Favorite table. The log
        /// records the filter as an IN list: fieldName "Code" with values {"A","B"} is logged as
        /// "Code in (A,B)". A null values array makes string.Join throw ArgumentNullException while
        /// the log text is built, before the business database is opened.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The marker returned by StartDebug is handed to EndDebug at the end of the method.
            // Because every catch below rethrows, EndDebug is reached only when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Starting with a named, empty table keeps the variable non-null, though on success it
            // is replaced by the table the manager returns.
            DataTable table2 = new DataTable(FavoriteEntity.TableName);
            // This helper is bound to the user-center database type and is used only for the log
            // entry and the exception records. The business helper further in is created
            // separately with its own type.
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    // Opened first because the log entry on the next line and the exception
                    // records in both catch blocks are written through this connection.
                    helper.Open(this.UserCenterDbConnection);
                    // The read is logged before the query runs, so an entry exists even when the
                    // query later fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetDataTable01，返回DT：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")", MethodBase.GetCurrentMethod());
                    // A second, independent connection to the business database. It is opened,
                    // used and closed entirely inside this block while the user-center connection
                    // stays open around it.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // A new manager is bound to the business connection and the caller's
                            // user info on every call, so no manager state is shared between
                            // requests.
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            table2 = manager.GetDataTable(fieldName, values, FavoriteEntity.FieldSortCode);
                            // The name is reset after the manager returns, so on success the
                            // client receives a table named FavoriteEntity.TableName whatever name
                            // the manager gave it.
                            table2.TableName = FavoriteEntity.TableName;
                        }
                        catch (Exception exception2)
                        {
                            // The inner catch logs the failure through the user-center helper and
                            // rethrows. The outer catch then receives the same exception and logs
                            // it again, so one business-side error yields two exception records.
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on success and
                            // on failure, before the using statement disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    // Reached by failures in opening the user-center connection, writing the log
                    // entry, creating or opening the business helper, and by exceptions rethrown
                    // from the inner catch.
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // The user-center connection closes last, after the business connection,
                    // reversing the order in which they were opened.
                    helper.Close();
                }
            }
            // Timing is closed only on the normal path; a thrown exception leaves the method
            // before this line.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table2;
        }

        /// <summary>
        /// Variant taking raw SQL pieces: selectField picks columns, whereSql filters and sort
        /// orders, and all three are passed to the manager as given. Every piece is optional, and a
        /// null selectField or whereSql shows up as blank text in the log because string
        /// concatenation treats null as empty.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null or empty sort becomes the sort-code column. For example, GetDataTable(user)
            // calls the manager with null selectField, null whereSql and FieldSortCode as the
            // order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = FavoriteEntity.FieldSortCode;
            }
            DataTable table2 = new DataTable(FavoriteEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The log text includes the effective sort, so an entry made after the
                    // fallback above shows FieldSortCode rather than the caller's empty value.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetDataTable02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // Arguments go to the manager in the same order this method receives
                            // them.
                            table2 = manager.GetDataTable(selectField, whereSql, sort);
                            table2.TableName = FavoriteEntity.TableName;
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table2;
        }

        /// <summary>
        /// Filters by a list of column/value pairs instead of raw SQL. The pairs are passed to the
        /// manager unchanged and rendered into the log by ConvertUtil.ParametersToString.
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same fallback as the whereSql overload: an empty sort is replaced by the sort-code
            // column before it is logged or used.
            if (string.IsNullOrEmpty(sort))
            {
                sort = FavoriteEntity.FieldSortCode;
            }
            DataTable table2 = new DataTable(FavoriteEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The condition list is turned into text only for the log; the query itself
                    // receives the original list.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetDataTable03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField before parameters, the
                            // reverse of this method's own parameter order, so swapping them here
                            // would send the pair list where a column list is expected.
                            table2 = manager.GetDataTable(selectField, parameters, sort);
                            table2.TableName = FavoriteEntity.TableName;
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return table2;
        }

        /// <summary>
        /// Returns one page of Favorite rows plus the total row count through recordCount. Unlike
        /// the other readers it bypasses FavoriteManager and calls DbLogic.GetDataTableByPage
        /// directly with the Favorite table name and its Id column. sort is not defaulted here, so
        /// an empty sort reaches DbLogic as given.
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Initialised so the variable holds a named table until DbLogic's result replaces it
            // on success.
            DataTable dataTable = new DataTable(FavoriteEntity.TableName);
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The log records the columns, condition, sort and page index; pageSize and
                    // group are not included in the entry.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetDataTableByPage01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // recordCount is assigned only by this call. On success it holds what
                            // DbLogic reports, and on any failure the method throws, so the out
                            // value is never observed by the caller.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, FavoriteEntity.TableName, FavoriteEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reset as in the other readers, so paged results also
                            // arrive named FavoriteEntity.TableName.
                            dataTable.TableName = FavoriteEntity.TableName;
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Loads one Favorite entity by id through the manager. The lookup is logged before it
        /// runs, so a request for an id that finds nothing is still recorded.
        /// </summary>
        public FavoriteEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Stays null unless the manager's GetEntity assigns it, so whatever GetEntity yields
            // for an unknown id is what the caller receives.
            FavoriteEntity entity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetEntity01，获取实体 Id：" + id, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The entity comes from the business connection; the user-center
                            // connection played no part in the lookup and only carried the log
                            // entry above.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Same pattern as GetEntity, but the manager looks the entity up by its code instead of
        /// its id.
        /// </summary>
        public FavoriteEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null until the manager answers; the result for a code with no row is whatever
            // GetEntityByCode returns.
            FavoriteEntity entity = null;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetEntityByCode，获取实体 Code：" + code, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The code is passed to the manager unchanged, so any trimming or case
                            // handling is left to GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Resolves a code to an id by asking the manager for the Id column under the condition
        /// pair (Code, code).
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Starts as string.Empty and is replaced by the manager's answer, so the value
            // returned for an unmatched code is decided by GetProperty.
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetIdByCode，根据 Code：" + code + "，获取 Id", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The condition pair and target column are fixed here. Any code lookup
                            // therefore reads FavoriteEntity.FieldId regardless of the caller.
                            str = manager.GetProperty(new KeyValuePair<string, object>(FavoriteEntity.FieldCode, code), FavoriteEntity.FieldId);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Reads one column, targetField, for the row identified by id, expressed to the manager as
        /// the condition pair (Id, id). For example, GetProperty(user, "7",
        /// FavoriteEntity.FieldCode) asks for the Code column where Id is "7".
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The id travels as a string object in the pair, so the manager's
                            // parameter handling decides how it is compared with the stored Id
                            // column.
                            str = manager.GetProperty(new KeyValuePair<string, object>(FavoriteEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Same as the id overload, but the caller supplies the condition pair, for example
        /// (FavoriteEntity.FieldCode, "A") with targetField FieldId.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // parameter.Value.ToString() runs while the log text is built. A pair with a
                    // null Value therefore throws NullReferenceException here, before the business
                    // database is opened, and the outer catch records it.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The caller's pair is forwarded unchanged; only one value comes back
                            // even if the condition matches several rows.
                            str = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Reads one column under a list of condition pairs, all passed to the manager together.
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string str = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The pairs are rendered through ConvertUtil.ParametersToString for the log
                    // only, so an empty list still produces an entry, just with no condition text.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // As with the single-pair overload, a single string is returned
                            // whatever the number of matching rows.
                            str = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Updates the columns listed in parameters on the row with this id and returns the count
        /// reported by the manager. No transaction is opened here; the update is a single manager
        /// call.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        // Declared outside the try so the description built from the current row
                        // stays in scope for the log call after the update.
                        string updateLog;
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // stored row reflects the values before this change. Placing it after
                            // the update would describe the row once it already holds the new
                            // values.
                            updateLog = manager.GetUpdateLog(id, parameters);
                            // The return value is the manager's count for this id. It is passed
                            // back as-is, so a count of 0 is not treated as an error here.
                            result = manager.SetProperty(id, parameters);
                            // Writes are logged only after they succeed, the reverse of the read
                            // methods, and the entry carries the change description built above.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetProperty01，更新数据 (Id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Resolves one id from the condition pair, then updates that id exactly like the id
        /// overload. Because GetProperty returns a single string, only one row is updated even when
        /// the condition matches several. The list overload below resolves all matches with
        /// GetProperties instead.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The resolved id feeds the change description, the update and the log
                            // entry, so all three refer to the same row.
                            string id = manager.GetProperty(whereParameter, FavoriteEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The manager's count for the resolved id becomes the result; with no
                            // matching row the outcome depends on how SetProperty handles the id
                            // GetProperty returned.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetProperty02，更新(Id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Resolves every id matching the condition list and applies the same parameters to each,
        /// summing the counts. If conditions match ids {"3","8"} and each update reports 1, the
        /// result is 2. No transaction is begun, so updates already applied to earlier ids stay in
        /// place if a later id's update throws.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The ids are fetched once, before any update, so rows changed by the
                            // loop cannot add or remove ids during it.
                            string[] properties = manager.GetProperties(whereParameters, FavoriteEntity.FieldId);
                            // An empty id array skips the loop, leaving result at 0 and writing no
                            // log entry.
                            foreach (string id in properties)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts accumulate with +=, so the result is the total across all
                                // ids rather than the last update's count.
                                result += manager.SetProperty(id, parameters);
                                // One log entry per id, written right after that id's update
                                // together with its change description.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetProperty03，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Sets one column/value pair on every row whose name column matches one of values, inside
        /// a single business transaction. Ids are resolved first, each is updated in turn and the
        /// counts are summed, and a failure on any id rolls back all of them.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction begins before the manager is created, so the id
                            // lookup and every update issued through this helper come after it.
                            businessDbHelper.BeginTransaction();
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // name and values select rows. For example, name FieldCode with values
                            // {"A","B"} returns the Id column of the rows with those codes.
                            string[] properties = manager.GetProperties(name, values, FavoriteEntity.FieldId);
                            foreach (string id in properties)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // This overload updates a single pair per id, so the change
                                // description and the update both use the same pair.
                                result += manager.SetProperty(id, parameter);
                                // These entries go through the user-center helper, on which no
                                // transaction is opened here. RollbackTransaction on the business
                                // helper below therefore does not remove them if a later id fails.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetProperty04，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // Commit happens only after every id has been updated. With no
                            // matching ids an empty transaction is committed and 0 is returned.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            // Rolling back before writing the exception record means the business
                            // changes are undone even if the logging call itself throws.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Same as the previous overload but applies a list of column/value pairs to each matched
        /// row, all in one business transaction.
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Begun before the ids are worked out, so both the lookup branch and
                            // every update below run after the transaction starts.
                            businessDbHelper.BeginTransaction();
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // When name.ToLower() yields "id", the values are used as the ids
                            // themselves, turned into strings with nulls kept as null, and no
                            // lookup query runs. For example, name "id" with values {5, "a7",
                            // null} gives ids {"5", "a7", null}, while name FieldCode sends the
                            // values to GetProperties to fetch the Id column. A null name throws
                            // here, after the transaction began, so it is rolled back and logged.
                            string[] ids = name.ToLower() != "id" ? manager.GetProperties(name, values, FavoriteEntity.FieldId) : (Array.ConvertAll(values, value => value == null ? null : value.ToString()));
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Each id receives the whole parameter list, and the counts are
                                // summed across ids.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetProperty05，更新(id:" + id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            // Reached only if every id was updated without an exception; otherwise
                            // the catch rolls the whole batch back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Sets updateField on each id to the value at the same position in updateValues, all
        /// inside one transaction. For example, ids {"1","2"} with updateValues {"x","y"} sets row
        /// 1 to "x" and row 2 to "y", and the result is the sum of both counts.
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            int index;
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The length check runs before BeginTransaction, so a mismatch is
                            // detected before any update is issued. The exception is recorded here
                            // and then propagates through the catch blocks below, which record it
                            // again.
                            if (ids.Length != updateValues.Length)
                            {
                                exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(helper, userInfo, exception);
                                throw exception;
                            }
                            // Only started once the arrays are known to line up, so every pairwise
                            // update below happens inside it.
                            businessDbHelper.BeginTransaction();
                            for (index = 0; index < ids.Length; index++)
                            {
                                string id = ids[index];
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                // A new single-column pair is built for each position, pairing
                                // ids[index] with updateValues[index]; the counts add up into
                                // result.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                            }
                            // A single summary entry covers the whole batch. It is written after
                            // the loop and before the commit, listing ids and values in matching
                            // order.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Pairs codes[i] with updateValues[i] and updates updateField on the rows matched by each
        /// code, passing the code condition straight to the manager instead of resolving ids first.
        /// The array lengths are not compared. If updateValues is shorter, indexing it throws
        /// IndexOutOfRangeException and the transaction rolls back; if it is longer, the extra
        /// values are not used.
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The transaction starts after the manager is created but before the
                            // first update, so all code-based updates commit or roll back
                            // together.
                            businessDbHelper.BeginTransaction();
                            // index advances with the foreach, so it always points at the value
                            // paired with the current code.
                            int index = 0;
                            foreach (string str in codes)
                            {
                                // The manager is given the code condition and the new pair
                                // together, and its count for each code is added to the total.
                                result += manager.SetProperty(new KeyValuePair<string, object>(FavoriteEntity.FieldCode, str), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                index++;
                            }
                            // One summary entry for the batch, listing codes and values in their
                            // paired order, written before the commit.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）", MethodBase.GetCurrentMethod());
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Returns the targetField values of the rows selected by fieldName and values. For
        /// example, fieldName FieldCode, values {"A","B"} and targetField FieldId return the ids of
        /// rows with those codes.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Starts as an empty array and is replaced by the manager's result on success.
            string[] properties = new string[0];
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // string.Join over values runs while building the log text, so a null values
                    // array throws ArgumentNullException here, before the business query.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The manager result is returned as-is; its order and any duplicates
                            // are whatever GetProperties yields.
                            properties = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Same as the previous overload, but rows are selected by a list of condition pairs
        /// instead of one column and a value list.
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Empty until the manager answers, matching the other array-returning reader.
            string[] properties = new string[0];
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The condition list is rendered for the log through
                    // ConvertUtil.ParametersToString, as in the other list-based methods.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField, MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            properties = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Inserts one entity and returns the id reported by AddEntity. statusCode becomes OKAdd
        /// and statusMessage the text GetStateMessage gives for that code.
        /// </summary>
        public string Add(BaseUserInfo userInfo, FavoriteEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string str = string.Empty;
            // statusCode is cleared up front. statusMessage is assigned only on the success path,
            // which compiles because every failure path ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // No transaction is opened for a single insert; the result is whatever
                            // id AddEntity produces.
                            str = manager.AddEntity(entity);
                            // The status is set after AddEntity returns, so a failed insert never
                            // reports OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message is looked up through the manager, so it matches the code
                            // set on the previous line.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert, so the entry can include the new id.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "Add，新增实体(Id:" + str + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Updates one entity and returns the manager's count, with the change description taken
        /// before the update runs.
        /// </summary>
        public int Update(BaseUserInfo userInfo, FavoriteEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            // Cleared up front so the out parameter has a value on entry; it becomes OKUpdate only
            // after UpdateEntity returns.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // Declared before the business block and read by the log call that runs after
                    // that block's finally has closed the business connection.
                    string updateLog = string.Empty;
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity, so anything it reads from the stored row
                            // reflects the values before this change.
                            updateLog = manager.GetUpdateLog(entity);
                            // The count comes straight from the manager; a count of 0 still leads
                            // to OKUpdate, since the status below is set unconditionally.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                        // Reached only when the update succeeded, because the inner catch
                        // rethrows. The business connection is already closed here, so this entry
                        // relies only on the user-center connection.
                        BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "Update，更新日志(Id:" + entity.Id.ToString() + ")：" + updateLog, MethodBase.GetCurrentMethod());
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Calls manager.SetDeleted for one id with false as its second argument and returns the
        /// manager's count. The request is logged before the change runs, so the entry exists even
        /// if SetDeleted fails.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The id is logged as given, before the business connection is opened.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetDeleted01，设置删除标志(Id:" + id + ")", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // A single manager call with no transaction, unlike the batch delete
                            // methods further down.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Same as the id overload, but the rows are chosen by a caller-supplied condition pair and
        /// the manager's single-argument SetDeleted is used.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // As in GetProperty02, a pair with a null Value throws NullReferenceException
                    // while this text is built, before any change is made.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetDeleted02，设置删除标志，条件：" + parameter.Key + "=" + parameter.Value.ToString(), MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The pair is forwarded unchanged; how many rows it affects is decided
                            // by the manager and returned as the count.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Rows are chosen by a list of condition pairs, passed with false to the manager in one
        /// call and without a transaction.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The conditions are logged before the change, so the entry remains even if
                    // SetDeleted fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetDeleted03，设置删除标志：" + ConvertUtil.ParametersToString(parameters), MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The manager receives the whole list at once; the returned count
                            // covers every row it affected.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Resolves a code to its id, then calls SetDeleted on that id, logging the resolved id
        /// afterwards.
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The lookup and the change are separate calls without a transaction,
                            // so the id used below is whatever GetIdByCode returned at that
                            // moment.
                            string idByCode = manager.GetIdByCode(code);
                            // Same manager call as SetDeleted(id) with false as its second
                            // argument.
                            result = manager.SetDeleted(idByCode, false);
                            // The log records the resolved id rather than the code, and is written
                            // only after the change succeeded.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "SetDeletedByCode，设置删除标志(Id:" + idByCode + ")", MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Adds each entity in order inside one transaction and returns the id produced by the last
        /// AddEntity call. An empty array returns string.Empty with statusCode OKAdd. A null array
        /// throws at Length, after the transaction began, so it is rolled back.
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, FavoriteEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            string str = string.Empty;
            // Cleared here. statusMessage is set only after every entity has been added, and any
            // failure throws before it.
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        FavoriteEntity[] entityArray;
                        int index;
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The loop works over a local copy of the array reference, so all
                            // iterations use the array the method was given.
                            entityArray = entities;
                            for (index = 0; index < entityArray.Length; index++)
                            {
                                FavoriteEntity entity = entityArray[index];
                                // str is overwritten on each pass, which is why only the last new
                                // id is returned.
                                str = manager.AddEntity(entity);
                                // One entry per entity, written right after its insert. These go
                                // through the user-center helper and stay in place if the business
                                // transaction rolls back later.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "BatchAdd，批量新增实体(Id:" + str + ")", MethodBase.GetCurrentMethod());
                            }
                            // The status is set after every insert but before the commit, so it
                            // reflects the inserts, not the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // All inserts commit together; if any AddEntity throws, the catch
                            // rolls back every insert already made in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            // Rollback precedes the exception record so the inserts are undone
                            // even if recording the error fails.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return str;
        }

        /// <summary>
        /// Updates each entity in order inside one transaction and returns the sum of the manager's
        /// counts. If two entities each report 1, the result is 2.
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, FavoriteEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        FavoriteEntity[] entityArray;
                        int index;
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            entityArray = entities;
                            for (index = 0; index < entityArray.Length; index++)
                            {
                                FavoriteEntity entity = entityArray[index];
                                // Each entity's change description is built before its own update,
                                // so it reflects that row before this call changed it.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts accumulate across entities; a failure on any entity
                                // throws and rolls back all earlier updates in the batch.
                                result += manager.UpdateEntity(entity);
                                // One entry per entity, carrying that entity's id and change
                                // description.
                                BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "BatchUpdate，批量更新实体(Id:" + entity.Id + ")：" + updateLog, MethodBase.GetCurrentMethod());
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed only after every entity was updated and the status values
                            // were set.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Passes the whole id array to manager.SetDeleted with false as its second argument,
        /// inside one transaction, and returns the manager's count.
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // Logged before the transaction starts, so this entry remains even when the
                    // change is rolled back. A null ids array throws here from string.Join, before
                    // the business database is opened.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids), MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The manager is created before the transaction begins. The single
                            // SetDeleted call that follows is the only work inside the
                            // transaction.
                            businessDbHelper.BeginTransaction();
                            // One manager call handles every id; its count is returned unchanged.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// Turns codes into ids, then calls SetDeleted on all of those ids in one transaction, and
        /// returns the manager's count.
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that covers the change below.
                            string[] properties = manager.GetProperties(FavoriteEntity.FieldCode, codes, FavoriteEntity.FieldId);
                            // Only the SetDeleted call sits inside the transaction, so a rollback
                            // undoes that call alone.
                            businessDbHelper.BeginTransaction();
                            // The resolved ids, not the codes, are passed on, with false as the
                            // second argument as in the other id-based deletes.
                            result = manager.SetDeleted(properties, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit and listing the resolved ids, so it appears
                            // only when the change was committed. If this logging call throws, the
                            // inner catch still calls RollbackTransaction even though the commit
                            // has already happened.
                            BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "BatchDeleteByCodes，批量设置删除标志 Ids：" + string.Join(",", properties), MethodBase.GetCurrentMethod());
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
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
        /// BatchAdd overload taking an id array. It hands the whole array to manager.BatchAdd
        /// inside one transaction and returns the manager's count.
        /// </summary>
        public int BatchAdd(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            int result = 0;
            using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType, null))
            {
                Exception exception;
                try
                {
                    helper.Open(this.UserCenterDbConnection);
                    // The log message is fixed text without the ids and is written before any work
                    // starts, so it appears even if the batch fails.
                    BaseLogManager.Instance.Add(helper, userInfo, this.serviceName, "批量插入数据", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType, null))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // The transaction is begun before the manager is created, so
                            // everything manager.BatchAdd does through this helper runs inside it.
                            businessDbHelper.BeginTransaction();
                            FavoriteManager manager = new FavoriteManager(businessDbHelper, userInfo);
                            // The manager receives the ids as given and its count becomes the
                            // result; a failure rolls the batch back in the catch below.
                            result = manager.BatchAdd(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception exception2)
                        {
                            exception = exception2;
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(helper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception exception3)
                {
                    exception = exception3;
                    BaseExceptionManager.LogException(helper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    helper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count is returned only after both connections have been closed and timing has
            // ended.
            return result;
        }
    }
}
