/*
 * Provides the remote service operations for reading and changing rows of the ticket upload task
 * table, from list, paged and single-value queries through per-column updates, inserts and
 * delete-flag changes. Each operation opens two connections, in the same nesting: first the
 * user-center database, where audit entries and exception records are written, then the business
 * database, where a TicketUploadTaskManager built around that connection (or DbLogic, for paging)
 * does the data work. Each operation brackets its work with StartDebug and EndDebug and writes a
 * LogUtil trace line first. The batch writes and the name/values updates run their business calls
 * inside a transaction on the business connection. No state is shared between calls beyond the
 * service label and the two connection strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Newtonsoft.Json;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults set to true makes WCF put the details of any exception that
    /// leaves an operation into the fault it sends back. Every operation here logs its exception
    /// and then rethrows it, so the client receives details of the same exception that was
    /// recorded. Deriving from MarshalByRefObject means that, when the class is used across
    /// application domains, callers reach it through a proxy and the instance is not copied to
    /// them.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class TicketUploadTaskService :MarshalByRefObject, ITicketUploadTaskService,ITicketUploadTaskServiceAuto
    {
        /// <summary>
        /// This label goes into every BaseLogManager audit entry and every LogUtil trace line
        /// written by this class. Changing it changes the service name attached to all of those
        /// entries.
        /// </summary>
        private string serviceName = "TicketUploadTask";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// The constructor does no work. Both connection strings are read from BaseSystemInfo by
        /// the field initializers when the instance is created. A later reassignment in
        /// BaseSystemInfo therefore does not reach an instance that already exists.
        /// </summary>
        public TicketUploadTaskService()
        {
        }

        #region 取得数据列表 DataTable GetDataTable(userInfo, fieldName, values)

        /// <summary>
        /// 取得数据列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值array</param>
        /// <returns>返回结果数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker, and the same value has to be handed back to
            // EndDebug at the end. Every catch block below rethrows, so EndDebug runs only when
            // the method returns normally.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line reads userInfo.RealName and joins the values array. A null userInfo
            // or a null values array therefore throws here, before any connection opens. For
            // example, fieldName "Id" with values {"3","8"} is logged as the condition "Id in
            // (3,8)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // The table is created in advance with the entity table name, so the variable is never
            // null. On success it is replaced by the manager's table.
            DataTable returnValue = new DataTable(TicketUploadTaskEntity.TableName);
            // dbHelper is the user-center connection; the audit log and the exception log are
            // written through it. helper, opened inside it, is the business connection that holds
            // the task rows. The nesting fixes the order: the user center opens first and closes
            // last, so exceptions from the business side can still be logged through an open
            // dbHelper.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection has to be open before BaseLogManager.Add and
                    // BaseExceptionManager.LogException are called, because both receive dbHelper.
                    dbHelper.Open(UserCenterDbConnection);
                    // The read is recorded before the business connection opens or the query runs.
                    // An audit entry therefore exists for the call even when the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // If opening the business connection fails, the catch below logs the
                            // failure through dbHelper, which is still open at that point.
                            helper.Open(BusinessDbConnection);
                            // A fresh manager is built on every call from the open business
                            // connection and the caller's user info. It is discarded when the call
                            // ends.
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // This overload gives the caller no choice of sort: the rows are
                            // always ordered by FieldSortCode.
                            returnValue = manager.GetDataTable(fieldName, values, TicketUploadTaskEntity.FieldSortCode);
                            // WCF cannot serialize a DataTable whose TableName is empty. Setting
                            // the name here makes the returned table carry the entity table name
                            // whatever name the manager's table had.
                            returnValue.TableName = TicketUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side exceptions are recorded through the user-center
                            // connection rather than the business one. The record can still be
                            // written when the business database is the part that failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // After logging, the exception is thrown on to the outer catch and
                            // from there to the WCF client.
                            throw ex;
                        }
                        finally
                        {
                            // Closing the connection in finally releases it on success and on
                            // failure alike. The enclosing using block then disposes the helper.
                            helper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening dbHelper or writing the audit entry, as well as
                    // anything rethrown by the inner block.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection has
                    // already been closed by the inner finally.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region DataTable GetDataTable(userInfo, selectField, whereSql, sort)
        /// <summary>
        /// 取得数据列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">返回列字段(空：返回所有列)</param>
        /// <param name="whereSql">Where-SQL</param>
        /// <param name="sort">排序</param>
        /// <returns>返回结果数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // This overload and the other GetDataTable overloads are timed separately:
            // MethodBase.GetCurrentMethod names the specific overload both in the debug timing and
            // in the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // All three optional arguments may be null. String concatenation treats null as empty,
            // so the trace line still builds; only a null userInfo stops it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort is replaced before the manager sees it. For example, sort ""
            // becomes FieldSortCode, so an unsorted request still comes back in a fixed order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketUploadTaskEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(TicketUploadTaskEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before the audit entry is written,
                    // because BaseLogManager.Add writes through it.
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The condition reaches the manager as whereSql text. GetDataTable03
                            // passes key/value pairs instead; the two calls otherwise pass the
                            // same selectField and resolved sort.
                            returnValue = manager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: a serialized
                            // DataTable needs a non-empty TableName.
                            returnValue.TableName = TicketUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region DataTable GetDataTable(userInfo, parameters, selectField, sort)
        /// <summary>
        /// 取得数据列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="selectField">选择列</param>
        /// <param name="sort">排序</param>
        /// <returns>返回结果数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null)
        {
            // Timing starts before any argument is inspected, so the measured time includes
            // opening both connections and writing the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString builds the text of the condition list for the trace
            // line only. The manager receives the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // The sort falls back to FieldSortCode in the same way as in GetDataTable02, so an
            // omitted sort still gives a stable order.
            if (string.IsNullOrEmpty(sort))
            {
                sort = TicketUploadTaskEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(TicketUploadTaskEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The conditions travel as key/value pairs rather than as SQL text;
                            // turning them into a WHERE clause is left to the manager.
                            returnValue = manager.GetDataTable(selectField, parameters, sort);
                            returnValue.TableName = TicketUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region DataTable GetDataTableByPage(userInfo, recordCount, sort, pageIndex, pageSize, selectField, whereSql, group)
        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">特定选择字段</param>
        /// <param name="whereSql">where条件语句不需要写"Where"</param>
        /// <param name="group">group By 语句</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // recordCount is an out parameter that only the DbLogic call below assigns. Every
            // catch rethrows, so the method cannot return normally without it being set.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line records the page index together with the selected fields, condition
            // and sort, but not the page size.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // The table is created in advance with the entity table name, so the variable is never
            // null if the method is followed past this point.
            DataTable returnValue = new DataTable(TicketUploadTaskEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The paged read is audited before the business connection opens, in the same
                    // way as the plain list reads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // Paging bypasses TicketUploadTaskManager and calls DbLogic directly,
                            // passing the table name and FieldId as the key column. sort is passed
                            // through unchanged: unlike the GetDataTable overloads, there is no
                            // FieldSortCode fallback, so the caller must supply it. group is
                            // passed last.
                            returnValue = DbLogic.GetDataTableByPage(helper, out recordCount, TicketUploadTaskEntity.TableName, TicketUploadTaskEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The name is reapplied because the table DbLogic returns has to carry
                            // a non-empty TableName to serialize over WCF.
                            returnValue.TableName = TicketUploadTaskEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region TicketUploadTaskEntity GetEntity(userInfo, id)
        /// <summary>
        /// 取得TicketUploadTaskEntity实体类
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">键(Id)</param>
        /// <returns>TicketUploadTaskEntity实体类</returns>
        public TicketUploadTaskEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Timing and tracing follow the same pattern as the list methods. The id is written
            // into the trace text as given.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The result starts as null and is replaced only by manager.GetEntity. Whatever the
            // manager returns for an id that matches no row reaches the caller unchanged.
            TicketUploadTaskEntity returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The lookup is audited before it runs, under the label "取实体01".
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The entity is read through the business connection opened just
                            // above; this method applies no filtering of its own.
                            returnValue = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region TicketUploadTaskEntity GetEntityByCode(userInfo, code)
        /// <summary>
        /// 取得TicketUploadTaskEntity实体类
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">键(Code)</param>
        /// <returns>TicketUploadTaskEntity实体类</returns>
        public TicketUploadTaskEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same shape as GetEntity, but the key is a code rather than an Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            TicketUploadTaskEntity returnValue = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This audit label differs from the trace text written above, so the audit log
                    // and the trace log name this operation differently.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // Resolving the code to a row is left entirely to
                            // manager.GetEntityByCode; this method passes the code through
                            // unchanged.
                            returnValue = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string GetIdByCode(userInfo, code)
        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // The trace records the code being resolved before any database work starts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // The variable is declared without a value. The compiler accepts this because the only
            // path that returns normally assigns it inside the try, and every catch rethrows.
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The lookup is keyed on the FieldCode column and reads the FieldId
                            // column. For example, code "T01" yields the Id of the row whose code
                            // is "T01", as a string.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldCode, code), TicketUploadTaskEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string GetNameByCode(userInfo, code)
        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Works like GetIdByCode, but the column read back is the name rather than the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Definitely assigned only inside the try; since every catch rethrows, the final
            // return is reached only with a value from the manager.
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The lookup is keyed on FieldCode and reads the FieldName column, so
                            // the caller gets the name stored on the row carrying that code.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldCode, code), TicketUploadTaskEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string GetNameById(userInfo, Id)
        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // The parameter is named Id with a capital letter. It is traced as given and then used
            // as the value of the FieldId condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The same manager.GetProperty call as GetNameByCode, but keyed on
                            // FieldId. A name lookup can therefore start from either an Id or a
                            // code.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldId, Id), TicketUploadTaskEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string GetProperty(userInfo, id, targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">键（Id）</param>
        /// <param name="targetField">获取值列名</param>
        /// <returns>获取的列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // The trace line records both the id and the column being read, which makes it
            // possible to see which column a caller asked for.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The id is wrapped in a FieldId key/value pair, so id lookups go
                            // through the same manager.GetProperty overload as every other
                            // single-condition read. targetField names the column to read and
                            // reaches the manager as given.
                            returnValue = manager.GetProperty(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string GetProperty(userInfo, parameter, targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">列键值</param>
        /// <param name="targetField">获取值列名</param>
        /// <returns>获取的列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Timing starts here; EndDebug runs only if the read completes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while the trace line is being built. A pair
            // whose Value is null, such as a default KeyValuePair, throws NullReferenceException
            // here, before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The condition pair reaches the manager as given; this method adds no
                            // key of its own, unlike the id-based overload.
                            returnValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string GetProperty(userInfo, parameters, targetField)
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="targetField">获取值列名</param>
        /// <returns>获取的列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace renders the whole condition list through ConvertUtil.ParametersToString,
            // so the logged text shows every key and value that was passed.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // Several conditions select the row; the manager returns one string
                            // for targetField.
                            returnValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, id, parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">键（Id）</param>
        /// <param name="parameters">要更新列的name-value数组</param>
        /// <returns>是否成功</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates are timed in the same way as reads; EndDebug is skipped when the update
            // throws.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line records the target id and every column/value pair, before any change
            // is made.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero and is replaced by the manager's result only after the update
            // succeeds.
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the read methods, nothing is audited before the work. The entry for
                    // this update is written only after it completes.
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The change description is built before the write. Any values
                            // GetUpdateLog reads from the row are therefore the values that were
                            // in place before the update, and swapping the two calls would
                            // describe the row after the change.
                            string logText = manager.GetUpdateLog(id, parameters);
                            // The returned integer is whatever manager.SetProperty reports for
                            // this id; this method passes it to the caller unchanged.
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit entry carries the id and the change text. Because it comes
                            // after SetProperty, a failed update leaves only an exception record,
                            // not an audit entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, whereParameter, parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">where条件参数</param>
        /// <param name="parameters">要更新列的name-value字典</param>
        /// <returns>是否成功</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is called here with both a single pair and a list, so
            // it is used in both forms.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The manager is built around helper, so the Id lookup and the update
                            // below run on the same business connection.
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The condition is first turned into one Id through GetProperty, and
                            // only that Id is updated. SetProperty03, by contrast, fetches every
                            // matching Id through GetProperties.
                            string id = manager.GetProperty(whereParameter, TicketUploadTaskEntity.FieldId);
                            // The change text is built before the write, so any values it reads
                            // from the row are the pre-update ones.
                            string logText = manager.GetUpdateLog(id, parameters);
                            returnValue = manager.SetProperty(id, parameters);
                            // The audit text names the Id that was resolved, not the condition the
                            // caller passed, which lets the entry be matched to a single row.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, whereParameters, parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">where条件参数列表</param>
        /// <param name="parameters">值字典</param>
        /// <returns>是否成功</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition list and the update list are rendered into the trace before the
            // Ids are looked up.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The manager is created before the Id lookup, and the same instance
                            // performs every per-row update in the loop.
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // GetProperties returns the Id of each row matching the condition
                            // list. Each of those Ids is then updated separately, so all matching
                            // rows are changed, not just one.
                            string[] ids = manager.GetProperties(whereParameters, TicketUploadTaskEntity.FieldId);
                            // An empty Id array skips the loop, so the method returns 0 and writes
                            // no audit entry.
                            foreach (string id in ids)
                            {
                                // The change text for each row is built before that row is
                                // written. Each audit entry therefore describes the state it
                                // replaced.
                                string logText = manager.GetUpdateLog(id, parameters);
                                // The per-row results are added together. For example, three
                                // matching Ids that each report 1 give a total of 3.
                                returnValue += manager.SetProperty(id, parameters);
                                // One audit entry is written per updated row. This loop runs
                                // without BeginTransaction on helper, unlike the name/values
                                // overloads below.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, name, values, parameter)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">列的值</param>
        /// <returns>是否成功</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over the object array calls ToString on each value for the trace text. A
            // null values array throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened first; it stays outside the transaction
                    // that is begun on helper.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is begun before the Id lookup, so the lookup and
                            // every update in the loop run inside the same transaction on the
                            // business connection.
                            helper.BeginTransaction();
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // GetProperties takes a single column name and an array of values, and
                            // returns the Id of each row whose column holds one of those values.
                            string[] ids = manager.GetProperties(name, values, TicketUploadTaskEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // This is the single-pair form of GetUpdateLog, matching the
                                // single column/value being set on each row.
                                string logText = manager.GetUpdateLog(id, parameter);
                                // The per-row results are added together, so the caller receives
                                // the total over all matched Ids.
                                returnValue += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // The commit comes only after every row in the loop has been updated.
                            // Any exception raised before it goes to the catch, which rolls back.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The business transaction is rolled back before the exception is
                            // recorded. The audit entries written in the loop went through
                            // dbHelper, which is outside helper's transaction.
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetProperty(userInfo, name, values, parameters)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">更新列和其值列表</param>
        /// <returns>是否成功</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line joins the condition values and renders the update list before any
            // database work begins.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // The transaction is begun before the Ids are resolved and covers
                            // every update in the loop below.
                            helper.BeginTransaction();
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // Set in one of the two branches below, depending on whether the
                            // condition column is the Id itself.
                            string[] ids = null;
                            // A null name throws here, inside the try, and ends in the rollback.
                            // When name lowercases to "id" (for example "Id" or "ID"), the values
                            // are already Ids and the lookup is skipped. Any other column, such as
                            // "Code", is first resolved to Ids through GetProperties.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, TicketUploadTaskEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => Convert.ToString(value));
                            // An empty Id array skips the loop and commits an empty transaction,
                            // so the method returns 0.
                            foreach (string id in ids)
                            {
                                // Each row's change text is taken from the rows before its update,
                                // for the audit entry written after it.
                                string logText = manager.GetUpdateLog(id, parameters);
                                // The per-row results are added together; for example, two Ids
                                // reporting 1 each give 2.
                                returnValue += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                            }
                            // The commit follows the whole loop, so the updates are committed
                            // together or rolled back together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetBatchProperties(userInfo, ids, updateField, updateValues)
        /// <summary>
        /// 批量对应更新记录。（主键数组与对应更新值数组1：1对应）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值数组（与主键数组 1：1对应）</param>
        /// <returns>是否成功</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the trace text; a null ids or updateValues array throws
            // here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A start entry is audited before the business work begins. Each row then
                    // receives its own audit entry in the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The lengths are compared before BeginTransaction, so no write has
                            // started when they differ. For example, ids {"1","2"} with
                            // updateValues {"a"} throw here.
                            if (ids.Length != updateValues.Length)
                            {
                                // The exception text states that the source key array and the
                                // update value array differ in length.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                // This throw is caught by the catch just below, which rolls back
                                // and logs again before rethrowing.
                                throw ex;
                            }
                            // The transaction starts only after the length check has passed, and
                            // covers every row update in the loop.
                            helper.BeginTransaction();
                            // j advances in step with the loop, so ids[j] is paired with
                            // updateValues[j]. For example, ids {"1","2"} with values {"x","y"}
                            // set row 1 to "x" and row 2 to "y".
                            int j = 0;
                            foreach (string id in ids)
                            {
                                // The same column/value pair is used for the change text and for
                                // the update, so the audit entry matches the write.
                                string logText = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // Adding the results gives the total number the manager reports
                                // across every row in the batch.
                                returnValue += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logText);
                                j++;
                            }
                            // The commit comes after the last row, so a failure on any row rolls
                            // back the earlier rows as well.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
        /// <summary>
        /// 批量对应更新记录。（编号数组与对应更新值数组1：1对应）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">codes数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值数组（与Codes数组 1：1匹配）</param>
        /// <returns>是否成功</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the codes and the new values are joined into the trace; a null array in either
            // place throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The transaction is begun after the manager is built. The manager
                            // uses the same helper, so every update in the loop falls inside the
                            // transaction.
                            helper.BeginTransaction();
                            // j pairs each code with the value at the same position. updateValues
                            // must hold at least codes.Length entries: a shorter array throws
                            // IndexOutOfRangeException at the first missing index, which reaches
                            // the rollback, and extra values are ignored.
                            int j = 0;
                            foreach (string code in codes)
                            {
                                // Each update is keyed directly on FieldCode through the manager's
                                // pair-based SetProperty, with no Id lookup first. No GetUpdateLog
                                // is built, so the audit text holds only the code, the column and
                                // the new value.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[j]);
                                j++;
                            }
                            // The commit follows the loop, so the whole batch of code-keyed
                            // updates is kept or rolled back together.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string[] GetProperties(userInfo, fieldName, values, targetField)
        /// <summary>
        /// 取多个属性值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">获取列值</param>
        /// <returns>获取的列的值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // The trace line shows the IN-style condition built from fieldName and values, and the
            // column being read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // One value of targetField is returned per matching row. For example,
                            // fieldName "Code" with values {"A","B"} and targetField FieldId gives
                            // the Ids of the rows with those codes.
                            returnValue = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string[] GetProperties(userInfo, whereParameters, targetField)
        /// <summary>
        /// 取多个属性值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">获取列值</param>
        /// <returns>获取的列的值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered for the trace line only; the list itself goes to the
            // manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // Every row matching all conditions contributes a targetField value.
                            // The array is returned to the caller unchanged.
                            returnValue = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string Add(userInfo, entity, statusCode, statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>新增记录的Id</returns>
        public string Add(BaseUserInfo userInfo, TicketUploadTaskEntity entity, out string statusCode, out string statusMessage)
        {
            // The insert is timed; EndDebug runs only after a successful insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");
            // Starts as an empty string, which is what a caller would see only if the method
            // returned before the insert.
            string returnValue = string.Empty;
            // statusCode is initialized here. statusMessage is assigned only inside the try, which
            // the compiler accepts because every catch rethrows.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // AddEntity returns the new record's Id, which becomes the method's
                            // return value. No transaction is begun around this single insert.
                            returnValue = manager.AddEntity(entity);
                            // The status code is set to the OKAdd value only after AddEntity has
                            // returned without throwing.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The message text is looked up by the manager from the status code
                            // just set.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert and names the new Id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int Update(userInfo, entity, statusCode, statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>是否成功</returns>
        public int Update(BaseUserInfo userInfo, TicketUploadTaskEntity entity, out string statusCode, out string statusMessage)
        {
            // Single-entity update; it follows the same connection order as Add.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // logText is declared before the connections are opened and is filled inside the try.
            string logText = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The change description is built before UpdateEntity runs, so any row
                            // values it reads are the ones being replaced.
                            logText = manager.GetUpdateLog(entity);
                            // The manager's result is returned as is; no transaction wraps this
                            // single update.
                            returnValue = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit entry combines entity.Id with the change text built before
                            // the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logText);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetDeleted(userInfo, id)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is traced before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The delete-flag request is audited before the business connection opens, so
                    // the entry exists even if setting the flag then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // This method only passes the id to manager.SetDeleted; how the row is
                            // marked is up to the manager.
                            returnValue = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetDeleted(userInfo, parameter)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">删除条件项</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is called here and again in the audit text. A pair with a
            // null Value throws NullReferenceException at this point, before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the work and records the condition as
                    // key=value.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The single condition pair is handed to the manager, which applies
                            // the delete flag to the rows it matches.
                            returnValue = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetDeleted(userInfo, parameters)
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">删除条件列表</param>
        /// <returns>是否成功</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered once for the trace and again for the audit entry
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // Every condition in the list goes to the manager as given; this
                            // method does not check that the list is non-empty.
                            returnValue = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int SetDeletedByCode(userInfo, code)
        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>是否成功</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is traced before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The code is wrapped in a FieldCode pair and passed to the same
                            // manager.SetDeleted overload that SetDeleted02 uses.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldCode, code));
                            // Unlike SetDeleted01, the audit entry here is written after the flag
                            // is set, so a failure leaves no audit entry for this call.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region string BatchAdd(userInfo, entities, statusCode, statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体类数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>是否成功</returns>
        public string BatchAdd(BaseUserInfo userInfo, TicketUploadTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The trace line names only the operation, not the entities or how many there are.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");
            // Stays an empty string when entities is empty, because the loop never assigns it.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // A single transaction covers every insert in the array.
                            helper.BeginTransaction();
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // An empty array skips the loop; the status below is still set to
                            // OKAdd and an empty string is returned.
                            foreach (TicketUploadTaskEntity entity in entities)
                            {
                                // Each insert overwrites returnValue, so only the last entity's Id
                                // is returned. For example, three entities return the Id of the
                                // third one.
                                returnValue = manager.AddEntity(entity);
                                // Each inserted entity gets its own audit entry naming its new Id,
                                // written through dbHelper outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit comes after every insert has succeeded. An exception from
                            // any AddEntity call goes to the rollback below.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int BatchUpdate(userInfo, entities, statusCode, statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体类数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>是否成功</returns>
        public int BatchUpdate(BaseUserInfo userInfo, TicketUploadTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");
            // Accumulates the per-entity results from UpdateEntity.
            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            // One transaction covers the updates of every entity in the array.
                            helper.BeginTransaction();
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            foreach (TicketUploadTaskEntity entity in entities)
                            {
                                // Each entity's change text is built before its own update, so it
                                // describes the values being replaced.
                                string logText = manager.GetUpdateLog(entity);
                                // The results are added together. For example, three entities that
                                // each report 1 give 3; an empty array gives 0.
                                returnValue += manager.UpdateEntity(entity);
                                // Each entry records entity.Id and that entity's change text.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + logText);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The commit follows the loop; a failure on any entity rolls back the
                            // whole batch.
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int BatchSetDelete(userInfo, ids)
        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">删除条件数组</param>
        /// <returns>是否成功</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // All ids are joined into the trace; a null array throws here, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The whole id list is audited in one entry before any flag is set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The transaction wraps a single SetDeleted call that receives the
                            // whole array, rather than a loop over the ids.
                            helper.BeginTransaction();
                            // The manager handles every id in one call; its result is returned to
                            // the caller unchanged.
                            returnValue = manager.SetDeleted(ids);
                            helper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion

        #region int BatchSetDeleteByCodes(userInfo, codes)
        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">删除条件数组</param>
        /// <returns>是否成功</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the using blocks but used only inside them.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper helper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            helper.Open(BusinessDbConnection);
                            TicketUploadTaskManager manager = new TicketUploadTaskManager(helper, userInfo);
                            // The codes are resolved to Ids before BeginTransaction, so this
                            // lookup runs outside the transaction that covers the deletion.
                            ids = manager.GetProperties(TicketUploadTaskEntity.FieldCode, codes, TicketUploadTaskEntity.FieldId);
                            helper.BeginTransaction();
                            // The delete flag is set on the resolved Ids as a single array call
                            // inside the transaction.
                            returnValue = manager.SetDeleted(ids);
                            helper.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids, not the codes the caller passed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            helper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }
        #endregion
    }
}
