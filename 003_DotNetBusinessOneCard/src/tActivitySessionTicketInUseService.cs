/*
 * Serves the ticket-in-use records as a WCF service in which every operation runs the same
 * sequence: start a debug timer, write a text log line, open a user-center helper for operation
 * and exception logging, open a business-database helper, then hand the data work to
 * tActivitySessionTicketInUseManager (or DbLogic for paging). Both helpers are created, opened and
 * closed within each call, and the instance holds only configuration fields, so no state is
 * carried from one operation to the next. Several batch writers wrap the business helper in a
 * transaction, while log entries are written through the user-center helper, which never opens
 * one. Exceptions are logged and rethrown, and EndDebug is reached only when a call returns
 * normally.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;
    using DotNet.Business;
    using DotNet.Utilities;

    /// <summary>
    /// tActivitySessionTicketInUseService
    /// tActivitySessionTicketInUse
    /// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tActivitySessionTicketInUseService : MarshalByRefObject, ItActivitySessionTicketInUseService, ItActivitySessionTicketInUseServiceAuto
    {
        /// <summary>
        /// Tag passed as the service name to every BaseLogManager entry and embedded in most of the
        /// text log lines, so stored records can be traced back to this service.
        /// </summary>
        private string serviceName = "tActivitySessionTicketInUse";
        /// <summary>
        /// Connection string for the user-center database, copied from BaseSystemInfo when the
        /// instance is constructed; it is used only to open the helper that writes operation logs
        /// and exception logs.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the ticket-in-use table, also
        /// copied once per instance; because the field keeps the string it was given, a later
        /// change to BaseSystemInfo is not seen by an instance that already exists.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 获取数据表DataTable GetDataTable(userInfo, fieldName, values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件列值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns every column of the rows whose fieldName column holds one of values, always
            // ordered by the entity's sort-code field, since this overload takes no sort argument.
            // StartDebug returns a start marker that must be handed back to EndDebug at the end,
            // so the two calls stay paired.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The log text is built before any database work, so a null values array makes
            // string.Join throw ArgumentNullException and a null userInfo fails on RealName, both
            // before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Pre-created with the entity's table name so the variable holds a table from the
            // start; on success it is replaced by the table the manager returns.
            DataTable dataTable = new DataTable(tActivitySessionTicketInUseEntity.TableName);
            // The user-center helper is the outer resource because every exception handler below,
            // including the one for business-database failures, logs through it; it must therefore
            // outlive the business helper.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened first so the operation log can be written; here the entry is added
                    // before the query runs, so a read that later fails still leaves an operation
                    // log entry.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper is a separate connection from the user-center one,
                    // selected by BaseSystemInfo.BusinessDbType, so the two databases may be of
                    // different kinds.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The manager is built on the business helper opened just above
                            // together with the caller's userInfo, so all its queries run on that
                            // connection.
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(dbHelper, userInfo);
                            // FieldSortCode is passed as the sort, so rows come back in sort-code
                            // order whatever the caller's values order was.
                            dataTable = manager.GetDataTable(fieldName, values, tActivitySessionTicketInUseEntity.FieldSortCode);
                            // The table name is set again after the call so that clients always
                            // see the entity's table name, whatever name the manager's result
                            // carried.
                            dataTable.TableName = tActivitySessionTicketInUseEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // An exception raised while reading is logged here and rethrown; it
                            // then passes through the outer catch as well, which logs it a second
                            // time before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure, so the business connection is
                            // closed before control reaches the outer finally that closes the
                            // user-center connection.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Receives failures from opening the user-center helper or writing the
                    // operation log, plus everything rethrown by the inner catch, and logs each
                    // through the same user-center helper before rethrowing.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    // Closes the user-center connection on every path; the using statement then
                    // disposes the helper itself.
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when nothing escaped the blocks above, so a failed call ends without an
            // EndDebug record of its duration.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region 获取数据表DataTable GetDataTable(userInfo, selectField, whereSql, sort)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="selectField">选项，选择输出的数据表列，默认是*</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序，默认取实体默认的排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Reads rows with a raw where clause; selectField, whereSql and sort are all optional
            // and their text is passed to the manager as given, with null meaning whatever the
            // manager treats as its default.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // selectField, whereSql and sort are concatenated into the log line as they arrive, so
            // null parts simply appear as empty text rather than failing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // Null or empty sort falls back to the entity's sort-code field: sort = "" or null
            // becomes FieldSortCode, while any non-empty value is kept unchanged and reaches the
            // manager as written.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionTicketInUseEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tActivitySessionTicketInUseEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // As in the other read methods, the operation log is written before the query,
                    // so it records attempts as well as successful reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // selectField and whereSql are forwarded unchanged, and sort is the
                            // caller's value or the FieldSortCode default chosen above.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed after the call so the returned table always carries the
                            // entity table name.
                            dataTable.TableName = tActivitySessionTicketInUseEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown into the outer catch, which logs the same exception once
                            // more through the user-center helper.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the query succeeded or
                            // failed.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Logs failures of the user-center open or operation log, and anything
                    // rethrown from the business block, then rethrows.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Only the success path records the timing end.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">选项，键值对条件</param>
        /// <param name="selectField">选项，选择输出的数据表列，默认是*</param>
        /// <param name="sort">排序，默认取实体默认的排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the whereSql overload, but the filter arrives as key/value pairs that
            // the manager turns into the condition; the log line renders them with
            // ConvertUtil.ParametersToString.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Empty or null sort becomes FieldSortCode; a caller sort such as a specific column is
            // passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivitySessionTicketInUseEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tActivitySessionTicketInUseEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation log entry is added before the business connection is opened,
                    // so even a failing query is recorded here.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(dbHelper, userInfo);
                            // The manager takes selectField first and the parameter list second,
                            // which is a different order from this method's own signature, so a
                            // change to either must keep the arguments lined up.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            // Forces the entity table name onto the result.
                            dataTable.TableName = tActivitySessionTicketInUseEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged here and again by the outer catch before the exception leaves
                            // the method.
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and exceptions rethrown from the business
                    // block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped whenever an exception propagates.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region 取分页数据表DataTable GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField, whereSql, group)
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">输出记录数</param>
        /// <param name="sort">排序方式</param>
        /// <param name="pageIndex">页次</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">筛选条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>分页数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows and, through recordCount, the total number of matching
            // rows; the paging is done by DbLogic against the table name and its Id column rather
            // than by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Unlike the GetDataTable overloads, sort is not replaced by a default here, so an
            // empty sort reaches DbLogic exactly as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // Pre-created so the variable holds a table until DbLogic's result replaces it.
            DataTable dataTable = new DataTable(tActivitySessionTicketInUseEntity.TableName);

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log written before the paged query, so failed page requests are
                    // also recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // recordCount is assigned by this out argument, which is the only
                            // place it is set; every normal return therefore passes through this
                            // call. FieldId is given as the key column, and pageIndex, pageSize,
                            // selectField, whereSql and group are forwarded without any range or
                            // null check in this method.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tActivitySessionTicketInUseEntity.TableName, tActivitySessionTicketInUseEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The returned page is renamed to the entity table name like the other
                            // read results.
                            dataTable.TableName = tActivitySessionTicketInUseEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on success and failure alike.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Catches user-center failures and anything rethrown from the paging block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends only on success.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region 取实体BaseEntity GetEntity(userInfo, id)
        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <returns>业务实体</returns>
        public tActivitySessionTicketInUseEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager; entity starts as null and then
            // holds whatever manager.GetEntity returns for id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tActivitySessionTicketInUseEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The read is logged before the entity is fetched.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The manager call is the only assignment, so the value returned to
                            // the client is exactly the manager's result.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after logging; the outer catch logs it once more.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether or not the fetch succeeded.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Logs user-center failures and exceptions rethrown from the fetch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        /// 取得实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>业务实体</returns>
        public tActivitySessionTicketInUseEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Loads an entity by its code column instead of the primary key; connection handling,
            // logging and error flow match GetEntity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tActivitySessionTicketInUseEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, under an operation name of its own distinct from
                    // the Id-based fetch.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The code is handed to the manager unchanged, so any trimming or case
                            // handling is up to manager.GetEntityByCode.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged here and again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown business exceptions.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region 获取主键GetIdByCode(userInfo, code)
        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Maps a code to a primary key by asking the manager for the Id column of the row
            // whose Code equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left without an initial value because the compiler only requires it on a normal
            // return, and the only normal path assigns it from the manager.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(dbHelper, userInfo);
                            // The condition pair is FieldCode = code and the target column is
                            // FieldId; for example code "A01" asks for the Id of the row whose
                            // Code is "A01".
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldCode, code), tActivitySessionTicketInUseEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after logging, then logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both outcomes.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Logs user-center failures and rethrown lookup errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取名称GetNameByCode(userInfo, code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode but returns the Name column for the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(dbHelper, userInfo);
                            // Condition FieldCode = code with target FieldName, so only the target
                            // column differs from GetIdByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldCode, code), tActivitySessionTicketInUseEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged here and again in the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and exceptions rethrown from the lookup.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据主键获取名称
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Swaps the key used by GetNameByCode: matches on FieldId and returns FieldName, which
            // makes it the same as GetProperty by id with targetField fixed to FieldName.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, under the same operation text as GetNameByCode.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(dbHelper, userInfo);
                            // Condition FieldId = Id, target FieldName; the Id parameter is passed
                            // to the manager unchanged.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldId, Id), tActivitySessionTicketInUseEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Releases the business connection regardless of outcome.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles failures on the user-center side and rethrown lookup errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取属性GetProperty(userInfo, id, targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads a single column, named by targetField, from the row whose Id equals id; the
            // Name and Id helpers above are fixed-column forms of this lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // targetField is forwarded as given; this method does not check it
                            // against the entity's field names, so an unknown column is left for
                            // the manager or database to reject.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after logging, with a second log in the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Logs user-center failures and exceptions from the read.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">条件参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Reads one column using an arbitrary single-column condition instead of the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs while this log line is built, so a pair whose Value
            // is null throws NullReferenceException before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the read, as with the other property lookups.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The condition pair and target column go to the manager unchanged.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown, then logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection regardless of outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown read errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Reads one column using several conditions supplied as a list; how the pairs are
            // combined is decided by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The conditions are rendered for the log by ConvertUtil.ParametersToString rather
            // than by ToString on each value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The whole list is forwarded in one call, so the manager builds a
                            // single combined condition rather than this method querying pair by
                            // pair.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged here and once more by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown read errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置属性int SetProperty(userInfo, id, parameters)
        /// <summary>
        /// 设置属性
        /// </summary> 
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the listed columns of the row with the given id and returns the manager's
            // affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0 and is replaced by the manager's count only when the update returns.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation log is written at entry; the entry is
                    // added only after the update returns, so a failed update leaves an exception
                    // log but no operation log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The change description is produced before SetProperty runs, so
                            // anything it reads from the stored row reflects the values as they
                            // were before this update.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened, so this single update stands on its own.
                            result = manager.SetProperty(id, parameters);
                            // The log entry carries the id together with the description taken
                            // before the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and exceptions rethrown from the update.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary> 
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves the condition to one id first and then updates the row with that id,
            // returning the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the condition and the update pairs are rendered with
            // ConvertUtil.ParametersToString for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // Only the single id string that GetProperty returns is updated, so
                            // the update is keyed by Id rather than applied directly with
                            // whereParameter.
                            string id = manager.GetProperty(whereParameter, tActivitySessionTicketInUseEntity.FieldId);
                            // The description is taken before the update, so it is read against
                            // the row's state before this change.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // Written after the update succeeds, recording the resolved id rather
                            // than the original condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown, then logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown update errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置属性
        /// </summary> 
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Collects every Id matching the conditions, then describes, updates and logs each row
            // in turn, summing the per-row counts into result.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            // Starts at 0 so that an empty id list returns 0.
            int result = 0;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // If GetProperties returns an empty array the loop does not run,
                            // nothing is updated or logged, and the method returns 0.
                            string[] ids = manager.GetProperties(whereParameters, tActivitySessionTicketInUseEntity.FieldId);
                            // No transaction is opened here, so when one update throws, the rows
                            // already updated earlier in the loop stay changed.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts are summed: ids {"a","b"} with each SetProperty returning
                                // 1 gives result 2.
                                result += manager.SetProperty(id, parameters);
                                // One log entry per row, each carrying its own pre-update
                                // description.
                                BaseLogManager.Instance.Add(userCenterDbHelper,
                                    userInfo,
                                    serviceName,
                                    "设置属性03",
                                    MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection whether the loop finished or not.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and exceptions rethrown from the loop.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 事务批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件列对应值</param>
        /// <param name="parameter">键值对</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Transactional batch update of one column pair for every row whose name column holds
            // one of values, returning the summed affected-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // string.Join over the object array turns null elements into empty text, but a null
            // values array throws ArgumentNullException here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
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
                            // The transaction starts before the id lookup, so the lookup and all
                            // updates run inside the same transaction on the business helper.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // Ids are found by matching the name column against values; an empty
                            // result means no updates and a return of 0.
                            string[] ids = manager.GetProperties(name, values, tActivitySessionTicketInUseEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Log entries go through the user-center helper, which has no
                                // transaction, so entries written before a failure are outside the
                                // business transaction and not part of its rollback.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit happens only after every id has been updated; any exception
                            // in the loop instead reaches the rollback below, undoing all updates
                            // from this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolled back before logging so the business changes are undone first,
                            // then the exception is logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection after either commit or rollback.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Logs user-center failures and exceptions rethrown from the transactional
                    // block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 事务批量更新数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件列对应值</param>
        /// <param name="parameters">键值对</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Applies a list of column pairs to every row matched by the name column within one
            // transaction, and skips the id lookup when the condition column is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // A null values array makes string.Join throw here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
                            // Transaction begins before the ids are worked out, so both the lookup
                            // path and every update share it.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all take the
                            // direct path; a null name throws NullReferenceException here, after
                            // the transaction has started, and so goes to the rollback branch.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tActivitySessionTicketInUseEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Direct path example: values {7, null} become ids {"7", null}, and
                            // each entry, null included, is passed to GetUpdateLog and
                            // SetProperty. On the lookup path the ids come from the name column
                            // match instead.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Per-row counts are summed; three ids each updating one row yield
                                // 3.
                                result += manager.SetProperty(id, parameters);
                                // Logged per row through the user-center helper, outside the
                                // business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only after all rows were updated; any earlier exception
                            // rolls back every update from this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the business changes before the exception is logged and
                            // rethrown.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown transactional errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        #endregion

        #region 设置批量属性int SetBatchProperties(userInfo, ids, updateField, updateValues)
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">条件数组</param>
        /// <param name="updateField">对应更新字段</param>
        /// <param name="updateValues">对应更新字段值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by position and sets updateField on each row to its own
            // value, all inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined for the log line, so a null ids or updateValues throws
            // ArgumentNullException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is logged before any work here, in addition to the one entry
                    // per updated row written in the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The length check runs before BeginTransaction: ids {"a","b"} with
                            // updateValues {"x"} is refused with an exception before any row is
                            // touched. The exception is logged here and then passes through both
                            // catch blocks, each of which logs it as well.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception serviceEx = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, serviceEx);
                                throw serviceEx;
                            }
                            // Opened only after the length check passes, so every update in the
                            // loop shares one transaction.
                            businessDbHelper.BeginTransaction();//开启事务  
                            // j walks updateValues in step with the foreach over ids: ids
                            // {"a","b"} with updateValues {"1","2"} sets updateField to "1" on a
                            // and "2" on b.
                            int j = 0;
                            foreach (string id in ids)
                            {
                                // Description taken before the row's update, built from the same
                                // single pair that is applied next.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // Counts are summed over all rows.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                j++;
                            }
                            // Commits once after the whole loop; any failure in the loop goes to
                            // the rollback instead.
                            businessDbHelper.CommitTransaction();//提交事务  
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update from this call, then the exception is logged
                            // and rethrown.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and exceptions rethrown from the batch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">条件数组</param>
        /// <param name="updateField">对应更新字段</param>
        /// <param name="updateValues">对应更新字段值</param>
        /// <returns>影响的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Pairs codes and updateValues by position and updates each row through its code
            // column in one transaction; no Id lookup and no GetUpdateLog description are used
            // here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log text, so a null codes or updateValues throws
            // ArgumentNullException before the databases are opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName +
                "，服务：" + serviceName +
                "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" +
                string.Join(",", codes) +
                "），对应更新（列" + updateField + "的值 " +
                string.Join(",", updateValues) + "）");
            int result = 0;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);

                            // There is no length check here: extra entries in updateValues are
                            // ignored, and a shorter updateValues makes updateValues[i] throw
                            // IndexOutOfRangeException, which leads to the rollback.
                            businessDbHelper.BeginTransaction();//开启事务  
                            // i indexes updateValues in step with the foreach over codes.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // This manager overload takes the where pair (Code = code) and the
                                // update pair; its return value is added to result, so codes
                                // {"c1","c2"} each matching one row give 2.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The log records the code, the column and the new value rather
                                // than a before-and-after description.
                                BaseLogManager.Instance.Add(userCenterDbHelper,
                                    userInfo,
                                    serviceName,
                                    "按编号设置批量属性",
                                    MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Single commit after all codes have been processed.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates from this call before logging and rethrowing.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown batch errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 获取属性数组列表字符串[] GetProperties(userInfo, fieldName, values, targetField)
        /// <summary>
        /// 获取属性数组列表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">条件属性名</param>
        /// <param name="values">条件值</param>
        /// <param name="targetField">要获取的目标列</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all rows whose fieldName matches any of values, as
            // a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values is joined for the log line, so a null array throws ArgumentNullException
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // fieldName, values and targetField are forwarded unchanged to the
                            // manager.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown read errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性数组列表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField">要获取的目标列</param>
        /// <returns>属性数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Same as the array-of-values version, but the filter is a list of column/value pairs
            // combined by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the read, like the other lookups.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The whole condition list goes to the manager in one call.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged here and again in the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection released on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown read errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 新增实体string Add(userInfo, entity)、更新实体int Update(userInfo, entity)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>编号</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionTicketInUseEntity entity,out string statusCode,out string statusMessage)
        {
            // Inserts one entity and returns the key that AddEntity reports; on success statusCode
            // is OKAdd and statusMessage is the manager's text for that code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string result = string.Empty;
            // statusCode is preset to empty, while statusMessage is assigned only on the success
            // path; the compiler accepts this because every other path leaves by exception.
            statusCode = string.Empty;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // No transaction is opened, so this single insert stands on its own.
                            result = manager.AddEntity(entity);
                            // The status code is set only after AddEntity returns, so a returned
                            // OKAdd always means the insert call completed.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert, including the Id that AddEntity returned.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection regardless of outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown insert errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
			return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, tActivitySessionTicketInUseEntity entity,out string statusCode,out string statusMessage)
        {
            // Updates one entity and returns the manager's affected-row count, with statusCode
            // OKUpdate and its message on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared before the try so it could be used after the update; it is filled inside
            // the business block.
            string updateLog = string.Empty;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // GetUpdateLog(entity) runs before UpdateEntity, so anything it reads
                            // from storage predates this update.
                            updateLog = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // Set only after UpdateEntity returns without an exception.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is read only for the log text, after the update has
                            // already run.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown, then logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown update errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 设置删除状态int SetDeleted(userInfo, id/whereParameter/parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Calls manager.SetDeleted for the row with this id, passing false as the second
            // argument; that flag's effect is defined by the manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, so the entry appears even if the delete-state
                    // update then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The returned count is passed straight back to the caller.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown errors from the delete-state
                    // update.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Sets the delete state on rows matched by one column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value.ToString() runs here, so a null Value throws NullReferenceException
            // before either connection is opened; the operation log line below evaluates it the
            // same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, recording the condition text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // This manager overload receives no boolean flag, unlike the id and
                            // list overloads.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown, then logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed regardless of outcome.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Sets the delete state on rows matched by a list of column/value conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, with the conditions rendered by
                    // ConvertUtil.ParametersToString.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // false is passed as the manager's second argument, as in the
                            // single-id overload.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown; the outer catch logs it again.
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Sets the delete state on rows whose Code equals code; unlike the other SetDeleted
            // overloads, the operation log here is written only after the change returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // Uses the single-pair manager overload with the condition FieldCode =
                            // code, so no Id lookup is needed.
                            result = manager.SetDeleted(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldCode, code));
                            // Written after success only, so a failed call leaves an exception log
                            // and no operation log.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Logged and rethrown, then logged again by the outer catch.
                            throw ex;
                        }
                        finally
                        {
                            // Business connection closed on both outcomes.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 批量增、删改BatchAdd(userInfo, entities)，BatchUpdate(userInfo, entities), BatchSetDelete(userInfo, ids), BatchSetDeleteByCodes(userInfo, codes)
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>编号</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionTicketInUseEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Adds every entity in one transaction and returns the Id of the last one added, with
            // OKAdd as the status on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // With an empty entities array the loop never runs, so the method commits an empty
            // transaction and returns string.Empty while still reporting OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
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
                            // Everything from here to the commit shares one transaction, so a
                            // failing entity undoes the inserts already made in this call.
                            businessDbHelper.BeginTransaction();
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            foreach (tActivitySessionTicketInUseEntity entity in entities)
                            {
                                // result is overwritten on each pass: three entities whose inserts
                                // return "1", "2" and "3" yield "3".
                                result = manager.AddEntity(entity);
                                // One log entry per inserted entity, written through the
                                // user-center helper outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status values are set before the commit; if the commit throws, the
                            // exception leaves the method and the caller never sees them.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits only after every entity was added.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert from this call before the exception is logged
                            // and rethrown.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown batch errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionTicketInUseEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the summed affected-row count,
            // with OKUpdate as the status on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // Reused on each pass; each entity's description replaces the previous
                            // one before being logged.
                            string updateLog = string.Empty;
                            foreach (tActivitySessionTicketInUseEntity entity in entities)
                            {
                                // Taken before each entity's UpdateEntity, so it is read against
                                // that row's state before this change.
                                updateLog = manager.GetUpdateLog(entity);
                                // Counts are summed: two entities each updating one row return 2,
                                // and an empty array returns 0.
                                result += manager.UpdateEntity(entity);
                                // One log entry per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Single commit after the whole loop; any failure rolls back every
                            // update from this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before the exception is logged and rethrown.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown batch errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the delete state on all given ids with one manager call inside a transaction,
            // returning the manager's count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ids is joined for the log line, so a null array throws ArgumentNullException before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, listing all ids; the entry is written even if the
                    // update then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The transaction begins after the manager is created, immediately
                            // around the single SetDeleted call.
                            businessDbHelper.BeginTransaction();
                            // false is passed as the manager's second argument, as in the
                            // single-id overload.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes the change before the exception is logged and rethrown.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and rethrown errors.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to ids, then sets the delete state on those ids in a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // codes is joined for the log line, so a null array throws before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the using blocks but assigned and read only inside the business
            // block.
            string[] ids = null;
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
                            tActivitySessionTicketInUseManager manager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // The code-to-id lookup runs before BeginTransaction, so it is not
                            // part of the transaction that SetDeleted uses.
                            ids = manager.GetProperties(tActivitySessionTicketInUseEntity.FieldCode, codes, tActivitySessionTicketInUseEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // All resolved ids are passed in one call, with false as the manager's
                            // second argument.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Logged only after commit, listing the resolved ids rather than the
                            // codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before logging and rethrowing the exception.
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
                catch (Exception ex2)
                {
                    // Handles user-center failures and exceptions rethrown from the business
                    // block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex2);
                    throw ex2;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends only when the call returns normally.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
