/*
 * Serves card stock records to remote callers. Each operation opens a user-center connection, used
 * for operation and exception logs, and inside it a business connection, on which a
 * CardStockManager built for that call does the actual read or write. Most operations write a text
 * log line first and wrap their work in StartDebug/EndDebug timing. Batch writes run their loop
 * inside a transaction begun on the business helper and roll it back on any exception, while their
 * log entries go through userCenterDbHelper, on which no transaction is begun. Both helpers are
 * closed in finally blocks, the business one first.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.ServiceModel;
    using DotNet.Utilities;

    /// <summary>
    /// 卡片库存
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardStockService : MarshalByRefObject, ICardStockService, ICardStockServiceAuto
    {
        /// <summary>
        /// 相关 服务
        /// </summary>
        private string serviceName = "CardStock";
        /// <summary>
        /// 用户中心库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 公共业务库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 按过滤条件查询数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">单一条件</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Starts debug timing for this call. The returned value is passed back to EndDebug
            // after both connections are closed, so the measured span covers the logging and both
            // databases; an exception skips EndDebug because it is not in a finally block.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The text log reads userInfo.RealName, so a null userInfo throws here before any
            // connection opens. string.Join flattens the filter values: fieldName Code with values
            // {"A1","B2"} logs "Code in (A1,B2)", and a null values array makes string.Join throw
            // at this point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table carrying the card stock table name; on success it is
            // replaced by the table the manager returns.
            DataTable dt = new DataTable(CardStockEntity.TableName);
            // The user-center helper is opened first and closed last. The factory picks the
            // provider from UserCenterDbType, while the connection string comes from the readonly
            // field captured when the service object was built.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // This connection is used only for the operation log and the exception log,
                    // never for card stock data.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The read is recorded in the operation log before the business query runs, so
                    // the entry exists even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());

                    // The nested business helper has its own try/finally, so it is closed before
                    // the outer finally closes the user-center helper.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business database named by BusinessDbConnection; a failure
                            // here is caught by the inner catch below.
                            helper.Open(BusinessDbConnection);
                            // A new manager is built on every call over the open business helper
                            // and does not outlive this using block.
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Rows whose fieldName value is in values, ordered by the sort-code
                            // column; the sort order is fixed for this overload and cannot be
                            // chosen by the caller.
                            dt = cardStockManager.GetDataTable(fieldName, values, CardStockEntity.FieldSortCode);
                            // Renames the returned table to the entity's table name, so callers
                            // get the same table name whatever name the manager gave it.
                            dt.TableName = CardStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure through the user-center connection with the
                            // caller's details, then rethrows; the outer catch receives the same
                            // exception and logs it a second time.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business connection on success and failure alike; the
                            // using block's Dispose runs after this.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached by failures opening the user-center connection, failures writing the
                    // operation log, and exceptions rethrown from the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper, so exception logging in both catch
                    // blocks still has an open connection to write to.
                    userCenterDbHelper.Close();
                }
            }
            // Ends the timing begun at the top, passing the start value it returned.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 按过滤条件查询数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">select * 或 部分列</param>
        /// <param name="whereSql">条件 : RowIndex > 0 and Title like '项目部事项 %'和 [Process] = '新征程'</param>
        /// <param name="sort">排序码</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Debug timing for the free-form query overload; as in the first overload, EndDebug
            // runs only when no exception escapes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Concatenating a null string yields an empty string, so a call with all optional
            // arguments left null logs empty fields rather than throwing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code column, so a call such as
            // GetDataTable(userInfo) still returns rows ordered by sort code.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardStockEntity.FieldSortCode;
            }

            // Empty placeholder table with the card stock table name, replaced on success.
            DataTable dt = new DataTable(CardStockEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry for this overload, written before the business query is
                    // run.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection opened only after the operation log entry has
                            // been written.
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // selectField and whereSql are passed to the manager as given;
                            // whereSql is condition text of the form shown in the parameter doc,
                            // and null leaves the choice of columns and filter to the manager.
                            dt = cardStockManager.GetDataTable(selectField, whereSql, sort);
                            // The table name is reset after the query so the returned table always
                            // carries the entity table name.
                            dt.TableName = CardStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // First of two logs of the same exception; the outer catch logs it
                            // again after this rethrow.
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
                  // Also receives the exception rethrown from the inner catch, logging it on the
                  // still-open user-center connection before the finally closes it.
                  BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Timing ends only on the normal path after both helpers are closed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数 : [{"key":"m.Title","value":"项目部事项 %","op":"="},{"key":"m.RowIndex","value":0,"op":">","func":"and"},{"key":"m.Process","value":"新征程","func":"and"}]</param>
        /// <param name="selectField">select * 或 部分列</param>
        /// <param name="sort">排序码</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Debug timing for the key-value condition overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the condition list into text for the log; the
            // list itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the other overloads: no sort given means ordering by the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardStockEntity.FieldSortCode;
            }

            // Placeholder result, replaced by the manager's table when the query succeeds.
            DataTable dt = new DataTable(CardStockEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Records the read before the query so that failed queries are still visible
                    // in the operation log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // The business connection is opened inside the user-center block, so
                            // both are open together while the query runs.
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The manager overload takes selectField first, then the condition
                            // list, then sort, which differs from this method's own parameter
                            // order, so the arguments are swapped on the way through.
                            dt = cardStockManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = CardStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs on the user-center connection, which is still open because its
                            // finally has not yet run.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // The business helper is closed even when the query throws.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Second log of any exception from the business step, plus any from opening or
                    // logging on the user-center side.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // EndDebug pairs with the StartDebug call at the top of this method.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 按过滤条件查询分页数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序码</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回列数据集合</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Debug timing for the paged query.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The page index goes into the text log so a page request can be matched to its log
            // line; the page size does not.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT："
                   + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Placeholder table replaced by the paged result.
            DataTable dt = new DataTable(CardStockEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the page is fetched.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business database for the paged query.
                            helper.Open(BusinessDbConnection);
                            // Uses the shared DbLogic paging routine instead of a
                            // CardStockManager, passing the table name and the Id column as its
                            // key column. sort is passed as given, with no sort-code default as in
                            // GetDataTable. recordCount is assigned only here; every other path
                            // ends in a throw, which is what lets the method meet the
                            // out-parameter rule.
                            dt = DbLogic.GetDataTableByPage(helper, out recordCount, CardStockEntity.TableName, CardStockEntity.FieldId, sort, pageIndex, pageSize,
                                selectField, whereSql, group);
                            // The paged table is renamed to the entity table name just as the
                            // unpaged queries are.
                            dt.TableName = CardStockEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Paging failures are logged here and again in the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closes the business helper after paging, successful or not.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer log for failures on either connection.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Timing stops after both connections are closed.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public CardStockEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public CardStockEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Debug timing and text log for a lookup by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null unless the manager returns an entity; what the manager returns for an
            // unknown id decides what the caller receives.
            CardStockEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The lookup is recorded before the read is attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Single-row read by primary key through a manager built over the open
                            // business helper.
                            entity = cardStockManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer catch, which logs it again.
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
                  // Also reached when opening the user-center connection or writing the operation
                  // log fails.
                  BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned after both connections are closed and the timing has ended.
            return entity;
        }
        #endregion

        #region CardStockEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>实体</returns>
        public CardStockEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timing and text log for a lookup by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            // Null until the manager returns a result.
            CardStockEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry for the code lookup, written before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The code-based lookup itself is done by the manager; this method
                            // only provides connections, logging and error handling.
                            entity = cardStockManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // Inner exception log for the code lookup.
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
                    // Outer exception log, which also covers the user-center side.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns whatever the manager produced, possibly null.
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timing and text log for turning a code into an id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned on purpose: every path either assigns it or throws, so the compiler
            // accepts the return below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the lookup.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Reads the Id column of the row whose Code column equals code,
                            // through the single-condition GetProperty overload of the manager.
                            result = cardStockManager.GetProperty(new KeyValuePair<string, object>(CardStockEntity.FieldCode, code), CardStockEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // Logged on the user-center connection and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The id string found by the manager is returned as is.
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timing and text log for reading a name by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            // Assigned only by the manager call below; any failure throws instead of returning.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Same lookup as GetIdByCode, but the Name column is read instead of
                            // Id.
                            result = cardStockManager.GetProperty(new KeyValuePair<string, object>(CardStockEntity.FieldCode, code), CardStockEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Inner log of a failed name lookup.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the name found for the code.
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据主键获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
           
            // Debug timing and text log for reading a name by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            // Definitely assigned by the manager call or skipped by a throw.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry for the read, written before it runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Condition on the Id column, reading the Name column of that row.
                            result = cardStockManager.GetProperty(new KeyValuePair<string, object>(CardStockEntity.FieldId, Id), CardStockEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // Inner exception log for the name lookup.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the name read for the given id.
            return result;
            
        }
        #endregion

        #region GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取单个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>单个属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Debug timing for reading any one column of the row with the given id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The requested column name is written into the text log together with the id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id
                + " ，获取数据列：" + targetField);

            // Starts as an empty string, though every normal path overwrites it with the manager's
            // value.
            string result = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Wraps id in an Id-column condition, so this is GetProperty02 with
                            // the key fixed to Id; targetField is passed to the manager as given.
                            result = cardStockManager.GetProperty(new KeyValuePair<string, object>(CardStockEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // Inner log of a failed property read.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the single column value as a string.
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 获取单个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>单个属性</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Debug timing for reading one column under an arbitrary single condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called for the text log, so a null Value throws a
            // NullReferenceException here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key
                + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Empty string until the manager result replaces it.
            string result = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Both the condition pair and the target column go to the manager
                            // unchanged.
                            result = cardStockManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Logged, then rethrown to the outer catch.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's value for the single condition.
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取单个属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>单个属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Debug timing for reading one column under a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is turned into text for the log by
            // ConvertUtil.ParametersToString.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters)
                + "，获取数据列：" + targetField);

            // Empty string until replaced by the manager result.
            string result = "";
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The manager combines the condition list itself; this method passes
                            // it through untouched.
                            result = cardStockManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Inner exception log for the multi-condition read.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns one value even though several conditions were given.
            return result;
        }
        #endregion

        #region  public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按主键设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数：<列名，值></param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timing for updating columns of one row by primary key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The pending column updates are logged as text before anything is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id
                + ")：" + ConvertUtil.ParametersToString(parameters));

            // Rows affected, reported by the manager; stays 0 if nothing is updated.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log entry is written up front here; for writes the entry is
                    // added after the update so it can carry the change details.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection; no transaction is begun, so the
                            // update is a single manager call on its own.
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The change description must be built before SetProperty runs, while
                            // the row still holds its old values; reversing these two lines would
                            // compare the new values with themselves.
                            string updateLog = cardStockManager.GetUpdateLog(id, parameters);
                            // Applies the column updates to the row with this id and returns the
                            // affected row count.
                            result = cardStockManager.SetProperty(id, parameters);
                            // Written only after the update succeeds, with the change text
                            // computed above; a failed update leaves only an exception log entry.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01",
                                MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Logged on the user-center connection and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's affected row count.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件<列名，值></param>
        /// <param name="parameters">参数：<列名，值></param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timing for updating the row selected by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the condition and the updates are turned into text by
            // ConvertUtil.ParametersToString for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Rows affected; 0 unless the manager reports otherwise.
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
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The condition is first turned into a single id through GetProperty,
                            // so only that one id is updated, not every row matching the
                            // condition; the value GetProperty returns when nothing matches is
                            // passed on unchanged.
                            string id = cardStockManager.GetProperty(whereParameter, CardStockEntity.FieldId);
                            // Captures the old-versus-new text for that id before the update
                            // overwrites it.
                            string updateLog = cardStockManager.GetUpdateLog(id, parameters);
                            // The update itself is keyed by the id found above, not by the
                            // original condition.
                            result = cardStockManager.SetProperty(id, parameters);
                            // Operation log entry written after a successful update, naming the
                            // resolved id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02",
                                MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow to the outer catch.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Affected row count from the single update.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件（列名，值）</param>
        /// <param name="parameters">参数：<列名，值></param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timing for updating every row that matches a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Conditions and updates are both written to the text log before the work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Running total across all matched rows.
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
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Collects the Id column of every row matching the conditions; the
                            // loop below then updates them one at a time.
                            string[] ids = cardStockManager.GetProperties(whereParameters, CardStockEntity.FieldId);
                            // No transaction is begun in this overload, so rows updated before a
                            // failure stay updated while later ones are not touched.
                            foreach (string id in ids)
                            {
                                // Per-row change text, built before that row is updated.
                                string updateLog = cardStockManager.GetUpdateLog(id, parameters);
                                // Adds each row's count: two matched ids that each report 1 give a
                                // result of 2.
                                result += cardStockManager.SetProperty(id, parameters);
                                // One operation log entry per updated row, each naming its id.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged once here and again in the outer catch.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Sum of the per-row counts; 0 when no row matches.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置属性，按其他列批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">如Code,Name等</param>
        /// <param name="values">如Code集合值</param>
        /// <param name="parameter">条件列与值</param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Debug timing for updating a single column pair on every row whose name column takes
            // one of the given values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The values array is joined into the log text, so a null array throws here before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            // Running total over the rows that are found.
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
                            // Opens the business connection before the transaction can be started
                            // on it.
                            helper.Open(BusinessDbConnection);
                            // The lookup and all per-row updates share one transaction, so either
                            // every row is updated or, after the rollback below, none is.
                            helper.BeginTransaction();
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Finds the Id of every row whose name column is one of values, e.g.
                            // name Code with values {"C1","C2"}.
                            string[] ids = cardStockManager.GetProperties(name, values, CardStockEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The change text for one column pair is built before that row is
                                // changed.
                                string updateLog = cardStockManager.GetUpdateLog(id, parameter);
                                // Each row receives the same column and value from parameter.
                                result += cardStockManager.SetProperty(id, parameter);
                                // Log entries go through the user-center helper, on which no
                                // transaction is begun, so they are not part of the rollback
                                // below.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every row has been updated and logged.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the exception is logged
                            // and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total affected rows across the matched ids.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置属性，按其他列批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">如Code,Name等</param>
        /// <param name="values">如Code集合值</param>
        /// <param name="parameters">参数：<列名，值></param>
        /// <returns>受影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timing for applying several column updates to every row whose name column
            // matches one of the values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Conditions and updates go into the text log before the transaction starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Running total across the rows.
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
                            // Transaction covering the id resolution and every update below.
                            helper.BeginTransaction();
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // A name of id in any letter case, such as "Id" or "ID", skips the
                            // lookup and treats values as the ids themselves; any other name is
                            // resolved to ids through GetProperties. A null name throws a
                            // NullReferenceException here, inside the transaction, so it is rolled
                            // back.
                            if (name.ToLower() != "id")
                                ids = cardStockManager.GetProperties(name, values, CardStockEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Example: name "ID" with values {5, "8"} becomes ids {"5","8"}
                            // through ToString, and a null value stays a null id.
                            foreach (string id in ids)
                            {
                                // Change text built before the row is overwritten.
                                string updateLog = cardStockManager.GetUpdateLog(id, parameters);
                                // Every row receives the full list of column updates.
                                result += cardStockManager.SetProperty(id, parameters);
                                // One operation log entry per row, written before the commit.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits once every row has been handled.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates from this call on any failure, including a
                            // failed lookup.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total affected rows.
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">与Id对应的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Debug timing for the paired update, in which ids[i] receives updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined into the log text, so a null array for either throws before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids "
                + " in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Running total over the pairs.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry goes into the operation log before the work, and the per-row
                    // entries follow inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opens the business connection; the length check below runs before
                            // any transaction begins.
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The two arrays must have the same length because they are paired by
                            // position; ids {"a","b"} with updateValues {"1"} gives 2 against 1
                            // and throws.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch error is logged right away and then passes through
                                // the catch blocks below; no row has been changed at that point.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // All paired updates share this transaction.
                            helper.BeginTransaction();
                            // Index into updateValues, kept in step with the foreach over ids.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Change text for the one column about to change on this id.
                                string updateLog = cardStockManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Example: ids {"10","11"} with values {"X","Y"} sets the column
                                // to X on row 10 and to Y on row 11.
                                result += cardStockManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One operation log entry per pair, through the user-center
                                // helper.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性",
                                    MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advances the shared index so the next id reads the next value.
                                i++;
                            }
                            // Commits after every pair has been applied.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all paired updates made so far before the exception is logged
                            // and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Sum of the per-pair counts.
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新的列</param>
        /// <param name="updateValues">与编号对应的值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Debug timing for the paired update keyed by code, where codes[i] receives
            // updateValues[i].
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both arrays are joined into the log text before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code "
                + " in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Running total over the codes.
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
                            // The manager is built before the transaction starts, over the same
                            // helper.
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);

                            // Unlike SetBatchProperties, there is no length check: a shorter
                            // updateValues throws IndexOutOfRangeException partway through the
                            // loop, and that is rolled back, while extra values beyond the codes
                            // are ignored.
                            helper.BeginTransaction();
                            // Position index shared by codes and updateValues.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The update is keyed directly by the Code column, so no id lookup
                                // and no before-and-after change text is produced for these rows.
                                result += cardStockManager.SetProperty(new KeyValuePair<string, object>(CardStockEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The log entry records only the code, the field and the new
                                // value, since no change text was built.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性",
                                    MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits after all codes have been processed.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all updates from this call on any exception.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Total affected rows across the codes.
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 获取过滤集合某列的所有值的集合
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值集合</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>指定列值集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Debug timing for reading one column from every row whose fieldName value is in
            // values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values are joined into the log text, so a null array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName
                + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Assigned by the manager call below or skipped by a throw.
            string[] results;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Returns one string per matching row from the target column.
                            results = cardStockManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Inner log of a failed multi-row read.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The array of column values is returned as built by the manager.
            return results;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 获取过滤集合的所有指定属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">过滤条件</param>
        /// <param name="targetField">指定列名</param>
        /// <returns>指定属性值集合</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Debug timing for reading one column from every row matching a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组："
            + targetField);

            // Definitely assigned or skipped by a throw, as in the other read methods.
            string[] results;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry written before the read.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The condition list goes to the manager unchanged.
                            results = cardStockManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the collected column values.
            return results;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, CardStockEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">要新增的实体</param>
        /// <param name="statusCode">状态信息</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>Id</returns>
        public string Add(BaseUserInfo userInfo, CardStockEntity entity, out string statusCode, out string statusMessage)
        {
            // Debug timing and a short text log for inserting one entity; the entity's fields are
            // not logged.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // Holds the id returned by AddEntity.
            string result = string.Empty;
            // Set to empty first; statusMessage is assigned only on success, which the
            // out-parameter rule allows because every failure path throws.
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
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Inserts the entity and returns its id, which becomes the method's
                            // result.
                            result = cardStockManager.AddEntity(entity);
                            // The status code is set only after the insert succeeded.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into the message text returned to
                            // the caller.
                            statusMessage = cardStockManager.GetStateMessage(statusCode);
                            // Logged after the insert so the entry can name the new id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(),
                                "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Logged on the user-center connection and rethrown.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the new row's id.
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, CardStockEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态信息</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>是否成功</returns>
        public int Update(BaseUserInfo userInfo, CardStockEntity entity, out string statusCode, out string statusMessage)
        {
            // Debug timing and a short text log for updating one entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            // Affected row count from UpdateEntity.
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but only used inside them.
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
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);

                            // Change text is computed from the entity against the stored row
                            // before UpdateEntity overwrites it; swapping these two lines would
                            // lose the old values.
                            updateLog = cardStockManager.GetUpdateLog(entity);
                            // Writes the entity's values to its row and returns the affected
                            // count.
                            result = cardStockManager.UpdateEntity(entity);
                            // Update status is set only when UpdateEntity returns without an
                            // exception.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text derived from the status code by the manager.
                            statusMessage = cardStockManager.GetStateMessage(statusCode);


                            // Entry written after the update with the id and the change text;
                            // entity.Id is read at this point, after the write.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "）" + "，" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the affected row count.
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 按主键设置是否有效
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Debug timing and text log for marking one row as deleted by id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // For this delete the operation log entry is written before the business work,
                    // so it is recorded even if the delete fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(),
                        "Id（" + id + "）");

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The second argument false is passed to the manager as is.
                            result = cardStockManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count from SetDeleted.
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按条件过滤设置是否有效 
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Debug timing for marking rows by one condition; parameter.Value.ToString() throws
            // when Value is null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry with the condition text, written before the delete.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(),
                        "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Uses the manager's single-argument overload, unlike the id and list
                            // versions, which pass false.
                            result = cardStockManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件过滤设置是否有效
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Debug timing for marking rows by a list of conditions.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    // The condition list is logged as text before the delete runs.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(),
                        "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The condition list and false go to the manager unchanged.
                            result = cardStockManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the count from SetDeleted.
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置是否有效
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>是否成功</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Debug timing for marking rows by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log entry is written up front; it follows the delete below.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Builds a Code-column condition and reuses the single-condition
                            // SetDeleted, with no id lookup.
                            result = cardStockManager.SetDeleted(new KeyValuePair<string, object>(CardStockEntity.FieldCode, code));
                            // Written only after the delete returns, recording the code.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(),
                                "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // Inner log, then rethrow.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's count.
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, CardStockEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态信息</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, CardStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Debug timing and text log for inserting an array of entities.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // Overwritten on every insert, so it ends as the id of the last entity: three entities
            // return the third one's id, and an empty array returns string.Empty.
            string result = string.Empty;
            // statusMessage, like statusCode, is assigned only on success, where every failure
            // path throws.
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
                            // All inserts share one transaction, begun before the manager is
                            // built.
                            helper.BeginTransaction();
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            foreach (CardStockEntity entity in entities)
                            {
                                // Inserts in array order; each returned id replaces the previous
                                // one.
                                result = cardStockManager.AddEntity(entity);
                                // Per-entity log entry through the user-center helper, written
                                // before the commit.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(),
                                    "Id（" + result + "）");
                            }
                            // Status is set once after the loop, then the transaction is
                            // committed.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = cardStockManager.GetStateMessage(statusCode);
                            // Commits all inserts together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failed insert rolls back every insert from this call.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Id of the last inserted entity.
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, CardStockEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态信息</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>是否成功</returns>
        public int BatchUpdate(BaseUserInfo userInfo, CardStockEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Debug timing and text log for updating an array of entities.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // Running total of affected rows.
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
                            // All updates share one transaction.
                            helper.BeginTransaction();
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            foreach (CardStockEntity entity in entities)
                            {
                                // Change text for this entity, built before its update.
                                string updateLog = cardStockManager.GetUpdateLog(entity);
                                // Adds this entity's affected count to the total.
                                result += cardStockManager.UpdateEntity(entity);

                                // Per-entity log entry with id and change text.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(),
                                    "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Status is set after every entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = cardStockManager.GetStateMessage(statusCode);
                            // Commits all updates together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every update from this call.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Sum of the per-entity counts.
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 按Id批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id</param>
        /// <returns>是否成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Debug timing for marking an array of ids as deleted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids are joined for the log text, so a null array throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
                + string.Join(",", ids));

            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Operation log entry listing every id, written before the transaction.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),
                                   "Id：" + string.Join(",", ids));

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // The transaction begins after the manager is built; a single
                            // SetDeleted call handles the whole array.
                            helper.BeginTransaction();
                            // The whole id array and false go to the manager in one call.
                            result = cardStockManager.SetDeleted(ids, false);
                            // Commits once the single call has returned.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the batch delete on failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Count returned by the single SetDeleted call.
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>是否成功</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Debug timing for marking rows by an array of codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Codes are joined for the log text before any work starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks but assigned and read only inside.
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
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Codes are turned into ids before the transaction begins, so the
                            // lookup itself is not part of it.
                            ids = cardStockManager.GetProperties(CardStockEntity.FieldCode, codes, CardStockEntity.FieldId);
                            // Only the delete runs inside the transaction.
                            helper.BeginTransaction();
                            // The resolved ids and false go to the manager in one call.
                            result = cardStockManager.SetDeleted(ids, false);
                            helper.CommitTransaction();
                            // Logged after the commit with the resolved ids rather than the
                            // original codes.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(),
                                "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the batch delete on any failure.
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
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Count from the single SetDeleted call.
            return result;
        }

        #endregion

        #region  public CardStockEntity GetEntityByCardno(BaseUserInfo userInfo, string Cardno)
        /// <summary>
        /// Looks up one card stock entity by card number through the manager. Unlike the methods
        /// above, it writes no text log, debug timing, operation log or exception log; exceptions
        /// are only rethrown, and both helpers are still closed in finally blocks.
        /// </summary>
        public CardStockEntity GetEntityByCardno(BaseUserInfo userInfo, string Cardno)
        {
            // Null unless the manager returns an entity.
            CardStockEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened and closed here even though nothing is
                    // logged through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Card number lookup done entirely by the manager.
                            entity = cardStockManager.GetEntityByCardno(Cardno);
                        }
                        catch (Exception ex)
                        {
                            // Rethrown without logging.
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
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Returns the found entity or null.
            return entity;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, List<CardStockEntity> entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态信息</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, List<CardStockEntity> entities, out string statusCode, out string statusMessage)
        {
            // List-based batch insert: same flow as the array BatchAdd, but with no text log,
            // timing or log entries; result ends as the id of the last entity inserted.
            string result = string.Empty;
            // statusMessage is assigned only on the success path; failures throw.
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
                            // All inserts share one transaction.
                            helper.BeginTransaction();
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // A null list throws inside the try, so the transaction is rolled
                            // back.
                            foreach (CardStockEntity entity in entities)
                            {
                                // Each insert's id replaces the previous one.
                                result = cardStockManager.AddEntity(entity);
                            }
                            // Status is set after all inserts, just before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = cardStockManager.GetStateMessage(statusCode);
                            // Commits all inserts together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every insert from this call, then rethrows without
                            // logging.
                            helper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Id of the last inserted entity, or string.Empty for an empty list.
            return result;
        }
        #endregion

        #region public string LingPiao(BaseUserInfo userInfo, List<CardStockEntity> entities,List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 领票，修改实体并新增明细
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="m3detailEntityLst">明细集合</param>
        /// <param name="statusCode">状态信息</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>Id</returns>
        public string LingPiao(BaseUserInfo userInfo, List<CardStockEntity> entities, List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage)
        {
            // Never assigned after this, so a successful call returns string.Empty.
            string result = string.Empty;
            // statusMessage is assigned only on success; failures throw.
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
                            // One transaction covers both the card stock updates and the detail
                            // inserts, so either both sets are written or neither is.
                            helper.BeginTransaction();
                            // Card stock manager over the transaction's helper.
                            CardStockManager cardStockManager = new CardStockManager(helper, userInfo);
                            // Every card stock entity is updated first, in list order.
                            foreach (CardStockEntity entity in entities)
                            {
                                // Uses the manager's Update method, not UpdateEntity, and its
                                // return value is not used.
                                cardStockManager.Update(entity);
                            }

                            // The detail manager is built over the same helper, so its inserts run
                            // inside the transaction begun above.
                            m3detailManager m3DetailManager = new m3detailManager(helper, userInfo);
                            // Detail rows are inserted only after all card stock updates have
                            // succeeded.
                            foreach (m3detailEntity entity in m3detailEntityLst)
                            {
                                // Each detail entity is added in list order; return values are
                                // ignored.
                                m3DetailManager.Add(entity);
                            }

                            // Reports OKAdd even though card stock rows were updated as well as
                            // details added.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = cardStockManager.GetStateMessage(statusCode);
                            // Commits the updates and inserts together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in either loop rolls back both sets.
                            helper.RollbackTransaction();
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
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            return result;
        }
        #endregion

        #region 获取下一个逻辑卡号

        /// <summary>
        /// Computes the next logic card number as one more than the largest LogicCode in CardStock,
        /// padded to six digits; it writes no logs and uses no debug timing.
        /// </summary>
        public string GetNextLogicCardno(BaseUserInfo userInfo)
        {
            string result = "";

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opened and closed around the query although nothing is logged through it.
                    userCenterDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // isnull turns the max of an empty table into 0, so the first number
                            // is 1; an aggregate query without GROUP BY returns exactly one row.
                            string sql = "select  isnull(max(LogicCode),0)+1  from  CardStock  ";

                            // Runs the query on the business connection and returns the one-row
                            // result.
                            DataTable dt = helper.Fill(sql);

                            // The value is parsed as an integer and padded with leading zeros to
                            // six characters: a max of 41 gives "000042", an empty table gives
                            // "000001", and a value of seven or more digits is left unpadded.
                            result = ConvertUtil.ToInt32(dt.Rows[0][0].ToString()).ToString().PadLeft(6, '0');

                            // Returning inside try still runs both finally blocks, so the helpers
                            // are closed after the result is computed.
                            return result;
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            // Rethrows the failure without logging.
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
                    throw ex;
                }
                finally
                {
                    // Closed last, after the business helper's finally has run.
                    userCenterDbHelper.Close();
                }
            }

        }

        #endregion
    }
}
