/*
 * Serves premade-card records (CardPremakeEntity) to remote callers by wrapping
 * CardPremakeManager, cardManager and DbLogic calls. Nearly every public method takes the same
 * path: start a debug timer, write a text log line, open a user-center connection for audit and
 * exception logging, open a business connection nested inside it, run the data call, then close
 * both connections in finally blocks and end the timer. Multi-record writes and PremakeSave also
 * run the business work inside a transaction that is committed after the loop and rolled back in
 * the catch. Every caught exception is logged through the user-center connection and rethrown. The
 * only state kept across calls is the service name and two connection strings captured when the
 * instance is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Linq;
using System.Reflection;

using DotNet.Business;
using DotNet.Utilities;
using System.Data.Common;

namespace DotNet.Business.OneCard
{    
    /// <summary>
    /// CardPremake
    /// WebService接口类
    /// 基础代码,不允许修改
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardPremakeService: System.MarshalByRefObject,ICardPremakeService, ICardPremakeServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every audit entry written through BaseLogManager in
        /// this class, and echoed in most text log lines. Nothing in the class reassigns it, so all
        /// entries from one instance carry the same value.
        /// </summary>
        private string serviceName = "CardPremake";
        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is constructed; a later change to
        /// BaseSystemInfo.UserCenterDbConnection is not seen by an existing instance. Used only to
        /// open the helper that writes audit and exception entries.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Captured at construction in the same way; it opens the helper that every
        /// CardPremakeManager, cardManager and DbLogic call in this class works through.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CardPremakeService()
        {
        } //CardPremakeService

        #endregion

        #region public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">值字符串数组</param> 
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {

            // StartDebug hands back a start marker that EndDebug consumes at the bottom.
            // Exceptions are rethrown out of the using block, so EndDebug runs only when the call
            // succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // userInfo and values must both be non-null here: RealName is read and string.Join
            // throws ArgumentNullException on a null array, both before any connection is opened.
            // For fieldName "Code" and values {"A1","A2"} the condition part reads "Code in
            // (A1,A2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This placeholder is overwritten by the manager's table on success. On failure the
            // method exits by exception, so the placeholder is never what a caller receives.
            System.Data.DataTable result = new System.Data.DataTable(CardPremakeEntity.TableName);

            // The user-center helper is created and opened first, outside the business block, so
            // that failures raised inside the business block can still be written to the exception
            // log through it.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The audit entry is written before the query runs, so a read is recorded even
                    // when the query then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper lives inside the user-center block; its own finally
                    // closes it before control returns to the outer finally.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Returns rows whose fieldName matches any of the given values. The
                            // sort column is fixed to FieldSortCode here; callers of this overload
                            // cannot choose the order.
                            result = manager.GetDataTable(fieldName, values, CardPremakeEntity.FieldSortCode);
                            // Reset after the call so the returned table always carries the entity
                            // table name, whatever name the manager gave it.
                            result.TableName = CardPremakeEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Failures from opening the business connection or from the query are
                            // logged here; the rethrow then reaches the outer catch, which calls
                            // LogException a second time for the same exception.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs on success and on failure; the enclosing using then disposes
                            // the helper after it is closed.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Catches failures from opening the user-center connection or writing the
                    // audit entry, as well as exceptions rethrown by the inner catch.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed only after the business helper has been closed, since the inner catch
                    // may still need it to log.
                    dbHelperUserCenter.Close();
                }
            }

            // Skipped when an exception leaves the using block, so timings are recorded only for
            // calls that finished.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        } //end public System.Data.DataTable GetDataTable
        #endregion 

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null,string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null,
            string whereSql = null, string sort = null)
        {

            // Same timing bracket as the other reads: the marker taken here is passed to EndDebug
            // only on the success path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // whereSql and sort are logged exactly as received, so the text log shows the raw
            // condition string a caller sent.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表02"
                + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, so sort "" becomes FieldSortCode
            // and a caller cannot ask for an unordered table through this overload.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardPremakeEntity.FieldSortCode;
            }

            System.Data.DataTable result = new System.Data.DataTable(CardPremakeEntity.TableName);

            // User-center helper first, for the audit entry and for logging any failure of the
            // nested business work.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Recorded before the business query, so the entry exists even if the query
                    // fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // selectField and whereSql are handed to the manager unchanged; only
                            // sort has been normalized above.
                            result = manager.GetDataTable(selectField, whereSql, sort);

                            // Renamed so callers always get the entity table name back.
                            result.TableName = CardPremakeEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // The exception is logged here and again by the outer catch after the
                            // rethrow.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closing in finally keeps the connection from staying open when the
                            // query throws.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also receives the exception rethrown by the inner catch, which is why it is
                    // logged once more here.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回列</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {

            // Starts the timing bracket closed by EndDebug on the success path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered through ConvertUtil.ParametersToString for the log;
            // the same list is then handed to the manager as structured conditions rather than as
            // SQL text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表03"
                + "，返回DT：" + selectField + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // As in the whereSql overload, a missing sort becomes FieldSortCode before the query.
            if (string.IsNullOrEmpty(sort))
            {
                sort = CardPremakeEntity.FieldSortCode;
            }

            System.Data.DataTable result = new System.Data.DataTable(CardPremakeEntity.TableName);

            // The user-center helper carries the audit entry and any exception entries for this
            // call.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Audit entry goes in before the business connection is even opened.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Argument order differs from this method's own signature: the manager
                            // takes selectField first, then the condition list, then sort.
                            result = manager.GetDataTable(selectField, parameters, sort);

                            // Table name forced to the entity name as in the other overloads.
                            result.TableName = CardPremakeEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged here, then rethrown to the outer catch, which logs it again.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Handles user-center failures as well as rethrown business failures.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Not reached when an exception propagates.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 根据分页获取数据表
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">第几页(0表示第一页)</param>
        /// <param name="pageSize">每页记录数量</param>
        /// <param name="selectField">返回列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组条件</param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, 
            string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Timing bracket for the paged read; EndDebug runs only if paging succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // pageIndex is logged, pageSize is not, so the text log alone does not show the page
            // size used.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01"
                + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Replaced by the DbLogic result on success.
            System.Data.DataTable result = new System.Data.DataTable(CardPremakeEntity.TableName);

            // The user-center helper provides the audit and exception logging for the paged read.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the paged query runs.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // This read skips CardPremakeManager and calls DbLogic directly with
                            // the entity table name and FieldId as the key column. DbLogic assigns
                            // recordCount, which satisfies the out parameter; sort is passed as
                            // given, without the FieldSortCode fallback the other table reads
                            // apply.
                            result = DbLogic.GetDataTableByPage(dbHelper, out recordCount, CardPremakeEntity.TableName, CardPremakeEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);

                            // The entity table name is set on the page just as on the full-table
                            // reads.
                            result.TableName = CardPremakeEntity.TableName;
                        }
                        catch (Exception exception)
                        {
                            // Logged here and once more in the outer catch after the rethrow.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on success and on failure.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Also catches any failure opening the user-center connection.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Recorded only for pages that were read successfully.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        } //end public System.Data.DataTable GetDataTableByPage
        #endregion
        

        #region public CardPremakeEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="id">记录Id</param>
        /// <returns></returns>
        public CardPremakeEntity GetEntity(BaseUserInfo userInfo, string id)
        {

            // Begins the timing bracket for the single-record read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The requested id is echoed into the text log before any lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01"
                + "，获取实体 Id：" + id);

            // Starts as null; the method returns whatever the manager gives back for the id.
            CardPremakeEntity result = null;
            // User-center helper opened first so the audit entry and any failure can be logged.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The audit entry for the read is written before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The lookup is by primary key through the manager; no table renaming
                            // applies because an entity, not a DataTable, is returned.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception exception)
                        {
                            // Logged and rethrown; the outer catch logs the same exception again.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Frees the business connection on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Catches user-center failures and rethrown business failures alike.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Only successful lookups reach the timing record.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public CardPremakeEntity GetEntity
        #endregion

        #region public CardPremakeEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号获取实体,编号具有唯一性
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="code">记录编号</param>
        /// <returns></returns>
        public CardPremakeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {

            // Timing bracket as in the other reads.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the requested code before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode"
                + "，获取实体 Code：" + code);

            // Holds the manager's result; null until the lookup runs.
            CardPremakeEntity result = null;
            // User-center helper for audit and exception entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The audit label written here is not the same text as the method name used in
                    // the text log above, so searches across both logs need both strings.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The manager resolves the record by its code; the summary treats
                            // codes as unique.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception exception)
                        {
                            // First of two LogException calls for a business-side failure.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Second logging point, also used for user-center failures.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public CardPremakeEntity GetEntityByCode
        #endregion

        #region public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取主键值
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {

            // Timing bracket for the code-to-id lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Text log entry names the code being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode"
                + "，根据 Code：" + code + "，获取 Id");

            // Starts empty and is replaced by whatever GetProperty returns.
            string result = "";
            // User-center helper for audit and exception logging.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the lookup, using its own audit label.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Reads a single column: the condition is Code = code and the target
                            // is FieldId. For code "C01" the result is the Id of the record whose
                            // Code column is "C01".
                            result = manager.GetProperty(new KeyValuePair<string, object>(CardPremakeEntity.FieldCode, code), CardPremakeEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            // Logged here, then again by the outer catch.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Covers user-center failures and rethrown business failures.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Recorded only when the lookup succeeded.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string GetIdByCode
        #endregion

        #region public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {

            // Timing bracket for the code-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The code being resolved goes into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameByCode"
                + "，根据 Code：" + code + "，获取 Name");

            // Replaced by the manager's result.
            string result = "";
            // User-center helper for the audit entry.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Same single-column read as GetIdByCode, but the target column is
                            // FieldName.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CardPremakeEntity.FieldCode, code), CardPremakeEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Runs on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string GetNameByCode
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 根据主键值获取名称
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="Id">主键值</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {

            // Timing bracket for the id-to-name lookup.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the Id being resolved.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameById"
                + "，根据 Id：" + Id + "，获取 Name");

            // Holds the manager's result.
            string result = "";
            // User-center helper for audit and exception entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Entry written before the lookup.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Condition is FieldId = Id and the target is FieldName, so this is
                            // the key-based twin of GetNameByCode.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CardPremakeEntity.FieldId, Id), CardPremakeEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            // Logged here and again after the rethrow.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string GetNameById
        #endregion

        #region public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取属性值01
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="id">记录Id</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {

            // Timing bracket for the generic by-id read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // targetField is logged as received, so the log shows which column was requested.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01"
                + "，根据 Id ：" + id + " ，获取数据列：" + targetField);

            // Replaced by the manager's result.
            string result = "";
            // User-center helper for audit and exception logging.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Wraps id in a FieldId condition and returns the value of targetField
                            // for that record; any column name can be requested, not only the name
                            // and id columns used by the helpers above.
                            result = manager.GetProperty(new KeyValuePair<string, object>(CardPremakeEntity.FieldId, id), targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown to the outer catch.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string GetProperty
        #endregion

        #region public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField)
        /// <summary>
        /// 获取属性值02
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {

            // Timing bracket for the single-condition read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value must be non-null: ToString is called on it here, before any try
            // block, so a null value throws NullReferenceException that no LogException call
            // records.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02"
                + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            // Holds the manager's result.
            string result = "";
            // User-center helper for the audit entry.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the read.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The condition pair goes to the manager unchanged, so any column can
                            // be matched.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Released on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string GetProperty
        #endregion

        #region public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField)
        /// <summary>
        /// 获取属性值03
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {

            // Timing bracket for the multi-condition read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The whole condition list is rendered through ParametersToString for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03"
                + "，根据条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            // Holds the manager's result.
            string result = "";
            // User-center helper for audit and exception logging.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Every pair in the list is a condition the manager combines into one
                            // lookup; a single column value comes back.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string GetProperty
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string,object>> parameters)
        /// <summary>
        /// 设置属性值01
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string,object>> parameters)
        {

            // Timing bracket for the by-id update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the target id and the new values before any change is attempted.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01"
                + "，根据id设置列值(Id:" + id + ")：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

            // Holds the count returned by the manager.
            int result = 0;
            // The user-center helper is opened first; the audit entry for this update is written
            // only after the write succeeds.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Built before SetProperty runs, while the record still holds its old
                            // values; moving it below the update would build it from the already
                            // changed record.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // One call applies every pair in parameters to the record with this
                            // id; no explicit transaction is opened for it.
                            result = manager.SetProperty(id, parameters);

                            // Written after the update, so only successful writes get an audit
                            // entry, and it carries the change text built above.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(),"更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // A failed update is logged here and again by the outer catch, with no
                            // audit entry written for it.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetProperty
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string,object> whereParameter, List<KeyValuePair<string,object>> parameters)
        /// <summary>
        /// 设置属性值02
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {

            // Timing bracket for the update by one condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the condition and the new values are rendered for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02"
                + "，条件：（" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            // Holds the count returned by the update.
            int result = 0;
            // User-center helper; the audit entry is written after the update.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Resolves the condition to a single Id first, for example (Code,
                            // "C01") to the Id of that record, so the change log and the update
                            // below both work by key.
                            string id = manager.GetProperty(whereParameter, CardPremakeEntity.FieldId);
                            // Built from the record's current values before the update runs.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The update is applied by the resolved Id, not by the original
                            // condition.
                            result = manager.SetProperty(id, parameters);

                            // Audit entry written only after a successful update.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetProperty
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, List<KeyValuePair<string,object>> parameters)
        /// <summary>
        /// 设置属性值03
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {

            // Timing bracket for the multi-condition update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Both the condition list and the new values go into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03"
                + "，条件（：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            // Sum of the counts from each per-id update.
            int result = 0;
            // User-center helper; one audit entry is written per updated record.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Collects the Id of every record matching the conditions; each is
                            // then updated on its own.
                            string[] ids = manager.GetProperties(whereParameters, CardPremakeEntity.FieldId);

                            // No transaction is opened here, so if a later id fails, updates
                            // already applied to earlier ids stay in place. An empty id list
                            // leaves result at 0 and writes no audit entry.
                            foreach (string id in ids)
                            {
                                // The change log for each record is built before that record is
                                // updated.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts accumulate: if two ids each report 1, result ends at 2.
                                result += manager.SetProperty(id, parameters);

                                // One audit entry per record, written right after its update.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown; earlier updates in the loop are not undone.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetProperty
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按条件字段设置属性值04
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">更新的键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {

            // Timing bracket for the value-list update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values must be non-null, since string.Join throws on a null array before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04"
                + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameter) + "）");

            // Sum of per-id counts.
            int result = 0;
            // User-center helper; audit entries go through it during the loop.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // The transaction starts before the id lookup, so the lookup and every
                            // update run inside it and either all commit or all roll back.
                            dbHelper.BeginTransaction();
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Finds the Id of every record whose name column holds any of the
                            // given values.
                            string[] ids = manager.GetProperties(name, values, CardPremakeEntity.FieldId);

                            // Each matching record gets the single pair in parameter; an empty id
                            // list commits nothing and returns 0.
                            foreach (string id in ids)
                            {
                                // Change text is built before each record is updated.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Adds this record's count to the running total.
                                result += manager.SetProperty(id, parameter);

                                // No transaction is begun on the user-center helper, so audit
                                // entries written in this loop are not removed by the rollback
                                // below.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only after every id has been updated; nothing is committed
                            // before this point.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update made inside the transaction before the exception
                            // is logged and rethrown.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetProperty
        #endregion

        #region public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件字段设置属性值05
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">更新的键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {

            // Timing bracket for the multi-pair value-list update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values must be non-null because of string.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05"
                + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters) + "）");

            // Sum of per-id counts.
            int result = 0;
            // User-center helper for per-record audit entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // All lookups and updates below share this transaction.
                            dbHelper.BeginTransaction();
                            // The manager works through the same business helper, so its
                            // statements run inside that transaction.
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Filled by one of the two branches below.
                            string[] ids = null;
                            // The comparison lowercases name, so "Id", "ID" and "id" all skip the
                            // lookup and treat values as Ids directly. For name "Code" the Ids are
                            // looked up; for name "ID" with values {1, 2} the ids become {"1",
                            // "2"}.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, CardPremakeEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());


                            // A null element of values becomes a null id here and is passed on as
                            // it is.
                            foreach (string id in ids)
                            {
                                // Change text built before each record is updated.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Every pair in parameters is applied to this record; counts
                                // accumulate.
                                result += manager.SetProperty(id, parameters);

                                // Per-record audit entry, not undone by a rollback of the business
                                // transaction.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after all ids are updated.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back all updates made so far before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetProperty
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 按Id批量更新
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="ids">主键值数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">对应字段更新的值</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {

            // Timing bracket for the paired batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ids and updateValues must both be non-null, as string.Join runs on each before any
            // connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties"
                + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Sum of per-id counts.
            int result = 0;
            // User-center helper for the start entry and per-record entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // This start entry is written before the arrays are checked, so it appears
                    // even when the call is rejected for a length mismatch.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection opened before the pairing check below.
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The arrays are paired by position, so they must have equal length;
                            // this check runs before any transaction or update.
                            if (ids.Length != updateValues.Length)
                            {
                                // The mismatch is raised as a plain Exception, which the catch
                                // blocks below handle like any other failure.
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                                throw exception;
                            }

                            // Updates start only after the length check has passed.
                            dbHelper.BeginTransaction();
                            // Position shared by ids and updateValues: with ids {"a","b"} and
                            // updateValues {"x","y"}, record a gets x and record b gets y.
                            int i = 0;

                            // Each id gets its own value for the same column.
                            foreach (string id in ids)
                            {
                                // Change text for this record is built before its update.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Single-column update by Id; counts accumulate.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // Per-record audit entry, written through the user-center helper
                                // outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);

                                // Keeps the index aligned with the foreach position.
                                i++;
                            }

                            // All paired updates commit together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every update applied so far, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetBatchProperties
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 按编号批量更新
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">对应字段更新的值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {

            // Timing bracket for the paired update by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // codes and updateValues must be non-null for these string.Join calls.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode"
                + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            // Sum of counts from each update.
            int result = 0;
            // User-center helper for per-code audit entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Manager shares the business helper and therefore the transaction
                            // opened below.
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);

                            // Every update in the loop runs inside this transaction.
                            dbHelper.BeginTransaction();

                            // Pairs each code with the value at the same position.
                            int i = 0;

                            // There is no length check here: if updateValues is shorter than
                            // codes, updateValues[i] throws IndexOutOfRangeException inside the
                            // transaction, which is rolled back; extra values beyond codes.Length
                            // are never read.
                            foreach (string code in codes)
                            {
                                // Updates by a Code condition directly instead of resolving an Id
                                // first, and no change text is built, so the audit entry records
                                // only the new value.
                                result += manager.SetProperty(new KeyValuePair<string, object>(CardPremakeEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));

                                // Audit text names the code, the column and the new value.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);

                                // Advances the shared position.
                                i++;
                            }

                            // Commits only after every code has been processed.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back all updates in the batch before logging and rethrowing.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 按条件字段获取数组
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Timing bracket for the value-list column read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // values must be non-null because string.Join runs on it here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01"
                + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Definitely assigned by the manager call below; any failure leaves by exception, so
            // no unassigned value can be returned.
            string[] result;
            // User-center helper for audit and exception entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Returns targetField from every record whose fieldName is one of
                            // values, as a string array.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField)
        /// <summary>
        /// 按条件键值集合获取属性值集合
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">返回列</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField)
        {

            // Timing bracket for the condition-list column read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered through ParametersToString for the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02"
                + "，条件：" + DotNet.Utilities.ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            // Assigned by the manager call on the only path that returns.
            string[] result;
            // User-center helper for audit and exception logging.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Entry written before the read.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // All conditions are combined by the manager and targetField is
                            // returned from every matching record.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(DotNet.Utilities.BaseUserInfo userInfo, CardPremakeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="entity">数据实体</param>
        /// <param name="statusCode">处理状态码</param>
        /// <param name="statusMessage">处理状态描述</param>
        /// <returns>返回新增记录的Id</returns>
        public string Add(BaseUserInfo userInfo, CardPremakeEntity entity, out string statusCode, out string statusMessage)
        {

            // Timing bracket for the single insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name is logged; the entity's contents are not written to the text
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");

            // Receives the new record's Id from the manager.
            string result = string.Empty;
            // statusCode starts empty; statusMessage is assigned only on success, and the compiler
            // accepts this because every other path leaves by exception.
            statusCode = string.Empty;
            // User-center helper; the audit entry is written after the insert.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The insert runs without an explicit transaction and returns the new
                            // Id as a string.
                            result = manager.AddEntity(entity);

                            // Set only after AddEntity returns, so callers see OKAdd only for a
                            // completed insert.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text for the code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry includes the new Id and is written only for a
                            // successful insert.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown; no audit entry exists for the failed insert.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }//end using

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string Add
        #endregion

        #region public int Update(DotNet.Utilities.BaseUserInfo userInfo, CardPremakeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="entity">数据实体</param>
        /// <param name="statusCode">处理状态码</param>
        /// <param name="statusMessage">处理状态描述</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, CardPremakeEntity entity, out string statusCode, out string statusMessage)
        {

            // Timing bracket for the single update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name goes to the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");

            // Count returned by UpdateEntity.
            int result = 0;
            // Like Add, statusMessage is assigned only on the success path.
            statusCode = string.Empty;
            // Declared outside the using block but used only inside it.
            string updateLog = string.Empty;
            //记录操作日志需要用户的登录帐户信息
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Business connection for the read-then-write pair below.
                            dbHelper.Open(this.BusinessDbConnection);
                            // One manager serves both the change-log read and the update.
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Built from the stored record before UpdateEntity changes it.
                            updateLog = manager.GetUpdateLog(entity);

                            // The update runs without an explicit transaction.
                            result = manager.UpdateEntity(entity);

                            // OKUpdate is reported only after UpdateEntity returns.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text comes from the manager for that code.
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry names the entity Id and the change text, and is
                            // written only after a successful update.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }//end using

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int Update
        #endregion

        #region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
        /// <summary>
        /// 把某条记录设置删除状态
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="id">记录Id</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {

            // Timing bracket for the by-id delete mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the id before any change is made.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01"
                + "，Id（" + id + "）");

            // Count returned by the manager.
            int result = 0;
            // User-center helper; the audit entry for the delete mark is written before the
            // change.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the business connection opens, so the entry exists even if
                    // the mark then fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The record is not removed here; the manager is asked to set its
                            // deleted state for this id.
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetDeleted
        #endregion

        #region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string,object> parameter)
        /// <summary>
        /// 按键值对把某条记录设置删除状态
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="parameter">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter)
        {

            // Timing bracket for the single-condition delete mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // parameter.Value must be non-null: ToString runs here, outside any try block, and a
            // null value throws before anything is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02"
                + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            // Count returned by the manager.
            int result = 0;
            // User-center helper for the audit entry written before the change.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // The audit text repeats the condition, so it needs the same non-null Value.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array to use the
                            // manager's condition-array overload.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetDeleted
        #endregion

        #region public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters)
        /// <summary>
        /// 按Key,Value集合把某些记录设置删除状态
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="parameters">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {

            // Timing bracket for the condition-list delete mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // The condition list is rendered for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03"
                + "，参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));

            // Count returned by the manager.
            int result = 0;
            // User-center helper for the audit entry.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the change, with the same rendered condition list.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + DotNet.Utilities.ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // All conditions are passed together, so only records matching the
                            // whole list are marked.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetDeleted
        #endregion

        #region public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号把某条记录设置删除状态,编号具保证唯一性
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Timing bracket for the by-code delete mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Logs the code before any change.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode"
                + "，Code（" + code + "）");

            // Count returned by the manager.
            int result = 0;
            // User-center helper; unlike the by-id mark, the audit entry here is written after the
            // change.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Marks by a Code condition in a one-element array, without resolving
                            // the Id first.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CardPremakeEntity.FieldCode, code) });

                            // Written only when the mark succeeded.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception exception)
                        {
                            // Logged, then rethrown.
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed on every path.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int SetDeletedByCode
        #endregion

        #region public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, CardPremakeEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量新增，使用事务机制，确保数据的一致性
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="entities">数据实体</param>
        /// <param name="statusCode">处理状态码</param>
        /// <param name="statusMessage">处理状态描述</param>
        /// <returns>返回新增记录的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, CardPremakeEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Timing bracket for the batch insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");

            // After the loop this holds only the Id of the last inserted entity.
            string result = string.Empty;
            // As in Add, statusMessage is assigned only on the success path.
            statusCode = string.Empty;
            // User-center helper for per-entity audit entries.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Every insert in the loop shares this transaction, so a failure on
                            // any entity undoes all earlier inserts.
                            dbHelper.BeginTransaction();
                            // The manager is built on the transactional helper.
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // An empty array inserts nothing, yet still commits and reports OKAdd
                            // with an empty result.
                            foreach (CardPremakeEntity entity in entities)
                            {
                                // Overwritten on each pass: for three entities the returned value
                                // is the Id of the third.
                                result = manager.AddEntity(entity);

                                // One audit entry per inserted entity, written through the
                                // user-center helper and not undone by the rollback below.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Status is set before the commit; if the commit throws, the exception
                            // leaves the method and the caller never sees it.
                            statusCode = StatusCode.OKAdd.ToString();
                            // Message text for the code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Reached only after every entity was inserted.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Undoes every insert in the batch, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public string BatchAdd
        #endregion

        #region public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, CardPremakeEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="entities">数据实体</param>
        /// <param name="statusCode">处理状态码</param>
        /// <param name="statusMessage">处理状态描述</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, CardPremakeEntity[] entities, out string statusCode, out string statusMessage)
        {

            // Timing bracket for the batch update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // Only the method name is logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");

            // Sum of UpdateEntity counts across the batch; an empty array leaves it at 0.
            int result = 0;
            // statusMessage is assigned only when the whole batch commits.
            statusCode = string.Empty;
            //记录操作日志需要用户的登录帐户信息
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // All updates below share this transaction.
                            dbHelper.BeginTransaction();
                            // Manager bound to the transactional helper.
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Entities are updated in array order.
                            foreach (CardPremakeEntity entity in entities)
                            {

                                // Change text built before this entity's update, inside the same
                                // transaction.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Counts accumulate: two entities each reporting 1 give 2.
                                result += manager.UpdateEntity(entity);
                                // Per-entity audit entry, not undone if a later entity fails.
                                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }

                            // Set only after every entity has been updated.
                            statusCode = StatusCode.OKUpdate.ToString();
                            // Message text for the code comes from the manager.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits the whole batch at once.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back all updates in the batch, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int BatchUpdate
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 按Id数组设置记录的删除状态
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="ids">记录Id数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Timing bracket for the batch delete mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // ids must be non-null because of string.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete"
                + "，批量设置删除标志 ids：" + string.Join(",", ids));

            // Count returned by the single manager call.
            int result = 0;
            // User-center helper; the audit entry lists every id before any change.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    // Written before the business connection opens, so the entry exists even if
                    // the mark fails.
                    BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // The transaction wraps the single multi-id call below.
                            dbHelper.BeginTransaction();

                            // All ids are passed in one call rather than looped, and the count
                            // comes back from the manager.
                            result = manager.SetDeleted(ids, false);

                            // Commits the marks on all ids together.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int BatchSetDelete
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 按编号数组设置记录的删除状态
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="codes">记录编号数组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Timing bracket for the by-code batch delete mark.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());

            // codes must be non-null because of string.Join here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes"
                + "，Code："+ string.Join(",", codes));

            // Count returned by the manager.
            int result = 0;
            // Holds the Ids resolved from the codes; declared outside so the audit text can use
            // them.
            string[] ids = null;
            // User-center helper; the audit entry is written after the commit.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Codes are turned into Ids before the transaction starts, so this
                            // lookup is not part of it.
                            ids = manager.GetProperties(CardPremakeEntity.FieldCode, codes, CardPremakeEntity.FieldId);
                            // Only the delete marks run inside the transaction.
                            dbHelper.BeginTransaction();
                            // All resolved Ids are marked in one call.
                            result = manager.SetDeleted(ids, false);
                            // Commits the marks before the audit entry is written.
                            dbHelper.CommitTransaction();

                            // The audit text lists the resolved Ids, not the codes the caller
                            // sent.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",",ids));
                        }
                        catch (Exception exception)
                        {
                            // Rolls back the marks, then logs and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    dbHelperUserCenter.Close();
                }
            }

            // Success path only.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }//end public int BatchSetDeleteByCodes
        #endregion

        #region 立即制卡
        /// <summary>
        /// 立即制卡保存
        /// </summary>
        /// <param name="userInfo">用户[必须]</param>
        /// <param name="cardEntity">卡实体</param>
        /// <param name="CardPremakeEntity">预制记录实体</param>
        /// <param name="statusCode">处理状态码</param>
        /// <param name="statusMessage">处理状态描述</param>
        /// <returns>返回新增记录的Id</returns>
        public string PremakeSave(BaseUserInfo userInfo, cardEntity cardEntity, CardPremakeEntity CardPremakeEntity, out string statusCode, out string statusMessage)
        {
            // No debug timer and no text log line are written for this operation, unlike the other
            // public methods.
            string result = string.Empty;
            // statusCode stays empty unless the commit succeeds.
            statusCode = string.Empty;
            // Both out parameters are set up front; statusMessage stays empty even on success,
            // because nothing below assigns it.
            statusMessage = string.Empty;
            // User-center helper for the audit entry and exception logging.
            using (IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelperUserCenter.Open(this.UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(this.BusinessDbConnection);
                            // Both the card update and the premake insert run inside this one
                            // transaction, so they commit or roll back together.
                            dbHelper.BeginTransaction();


                            // The card manager is built on the same business helper, so its update
                            // joins the open transaction.
                            cardManager cm = new cardManager(dbHelper, userInfo);
                            // The card record is updated first; if the premake insert below fails,
                            // this update is rolled back with it.
                            cm.UpdateEntity(cardEntity);

                            // A second manager on the same helper handles the premake insert.
                            CardPremakeManager manager = new CardPremakeManager(dbHelper, userInfo);
                            // Returns the new premake record's Id, which is also the method's
                            // result.
                            result = manager.AddEntity(CardPremakeEntity);
                            

                            // Written before the commit and outside the business transaction, so
                            // this entry remains even if the commit then fails.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, serviceName, "新增预制记录", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                            // Makes the card update and the premake insert durable together.
                            dbHelper.CommitTransaction();

                            // Set only after the commit has succeeded.
                            statusCode = StatusCode.OKAdd.ToString();
                        }
                        catch (Exception exception)
                        {
                            // Rolls back both the card update and the premake insert, then logs
                            // and rethrows.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // Closed after commit or rollback.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Outer logging point, also reached by failures opening the user-center
                    // connection.
                    BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // Closed last, after the business helper.
                    dbHelperUserCenter.Close();
                }
            }//end using

            // Returns the new premake record's Id; there is no timing record for this method.
            return result;
        }//end public string PremakeSave
        #endregion
    }
}
