/*
 * Serves card-bind records to remote callers through WCF. Nearly every public method follows one
 * pattern: open a user-center connection, write an operation-log entry there (before or after the
 * business work, depending on the method), open a business connection, hand the work to a
 * CardBindManager, then close both connections. GetDataTableByPage is the exception and calls
 * DbLogic directly for paging. The user-center connection opens first and stays open around the
 * business work, so failures inside that work can be recorded through BaseExceptionManager on it.
 * Each method brackets its work with StartDebug and EndDebug and writes a LogUtil line before
 * opening any connection. SetProperty overloads 04 and 05, both batch setters, BatchAdd,
 * BatchUpdate and both batch deletes run inside a business-database transaction; the other writes
 * do not open one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Reflection;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using DotNet.Business;
using DotNet.Utilities;
namespace DotNet.Business.OneCard{
    /// <summary>
	/// CardBindService
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class CardBindService : MarshalByRefObject, ICardBindService, ICardBindServiceAuto
    {
        #region 属性
        /// <summary>
        /// Passed as the service name to every BaseLogManager entry in this class and written into
        /// most of the LogUtil lines. Changing it changes how this service's operations are
        /// identified in both logs.
        /// </summary>
        private string serviceName = "CardBind";        // 服务中文名
        /// <summary> 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary> 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo
        /// <summary > 获取数据表
        /// </summary >
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName"> 条件列名</param>
        /// <param name="values"> 查询值数组</param>
        /// <returns > 数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start value that is handed back to EndDebug at the end of the
            // method. Every catch below rethrows, so EndDebug is called only on the success path
            // and never for a failed call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            // The text log is built before any connection opens, so its inputs must already be
            // usable. A null userInfo fails on RealName, and a null values array makes string.Join
            // throw ArgumentNullException; in both cases neither database has been touched. An
            // empty values array is written as "fieldName in ()".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "方法：获取数据表01，"+
                              " 返回数据：*，"+
                              "条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            #endregion
            // Starts as an empty table that carries the entity table name and is replaced by the
            // manager's result. On failure the method rethrows, so this empty table is never
            // returned.
            DataTable dt = new DataTable(CardBindEntity.TableName);
            #region 调用业务逻辑
            // The user-center helper wraps everything else because its connection carries both the
            // operation log and the exception log. It is therefore opened before the business
            // connection and closed after it, and the using block disposes it after the explicit
            // Close in finally.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                // Opens with the connection string that was captured from BaseSystemInfo when this
                // service instance was constructed. The readonly fields are not re-read, so a
                // later change to BaseSystemInfo reaches only newly created instances.
                userCenterDbHelper.Open(UserCenterDbConnection);
                // The operation-log entry is written before the query runs, so a read that later
                // fails still leaves this entry. The label string passed here is what tells this
                // overload apart from the other GetDataTable overloads in that log.
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                // A separate helper for the business database is created inside the user-center
                // block. Both connections are open at the same time while the query runs.
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    // The manager is bound to this open business helper and to userInfo. It lives
                    // only for this call, so no manager state carries over from one service call
                    // to the next.
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Passes the condition column, the value array and the entity's sort-code
                    // column, used as the order, to the manager. Unlike the other two GetDataTable
                    // overloads, this one accepts no caller-supplied ordering.
                    dt = manager.GetDataTable(fieldName, values, CardBindEntity.FieldSortCode);
                    // XML serialization of a DataTable needs a non-empty TableName, and the
                    // manager's table may carry some other name. Resetting it here means clients
                    // always receive a table named after the entity.
                    dt.TableName = CardBindEntity.TableName;
                }
                catch (Exception ex) {
                    // The exception is recorded through the user-center connection, which is still
                    // open at this point, and then rethrown. Because the class sets
                    // IncludeExceptionDetailInFaults, WCF passes the exception details to the
                    // client inside the fault.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    // Closing in finally releases the business connection on both success and
                    // failure, before control returns to the user-center block.
                    businessDbHelper.Close();
                }
                }
                #endregion
              }
            catch (Exception ex)
            {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally
            {
                // Runs after the business helper has already closed, so the user-center connection
                // is always the last one released. It is still open in both catch blocks, which
                // rely on it for LogException.
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 
        /// <summary> 获取数据表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="selectField"> 查询字段（SQL）</param>
        /// <param name="whereSql"> 查询条件（SQL）</param>
        /// <param name="sort"> 排序（SQL）</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null){
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            // A null selectField, whereSql or sort is concatenated as empty text, so the log line
            // still builds when the optional arguments are omitted. Only a null userInfo stops it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：获取数据表02，"+
              "返回DT：" + selectField + "，" +
              "条件：" + whereSql + "，" +
              "排序：" + sort);
            #endregion
            // A null or empty sort falls back to the sort-code column. For example,
            // GetDataTable(userInfo, whereSql: w) orders by CardBindEntity.FieldSortCode, while
            // sort = "Id DESC" is passed through unchanged. The default is applied after the text
            // log is written, so the log shows the caller's original empty value.
            if (String.IsNullOrEmpty(sort)) {
                //默认按代码排序
                sort = CardBindEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardBindEntity.TableName);
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // Each overload uses its own label here, numbered 01, 02 and 03, and that label is
                // how the three GetDataTable overloads are told apart in the operation log.
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // selectField and whereSql are SQL fragments that are forwarded to the manager
                    // as given. Only sort has been changed by this method, and only when it was
                    // empty.
                    dt = manager.GetDataTable(selectField, whereSql, sort);
                    dt.TableName = CardBindEntity.TableName;
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                };
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) {
        /// <summary> 获取数据表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="selectField"> 查询字段（SQL）</param>
        /// <param name="sort"> 排序（SQL）</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            // ConvertUtil.ParametersToString renders the whole condition list for the text log.
            // The list itself goes on to the manager as key/value pairs, instead of the raw SQL
            // string that the whereSql overload takes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：获取数据表03，"+
              "返回DT：" + selectField + "，" +
              "条件：" + ConvertUtil.ParametersToString(parameters) + "，" +
              "排序：" + sort);
            #endregion
            if (String.IsNullOrEmpty(sort)) {
                //默认按代码排序
                sort = CardBindEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(CardBindEntity.TableName);
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The argument order differs from the service signature. The manager takes
                    // selectField first, then the parameter list, then the sort, which has already
                    // been defaulted.
                    dt = manager.GetDataTable(selectField, parameters, sort);
                    dt.TableName = CardBindEntity.TableName;
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                };
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo,
        /// <summary> 取分页数据表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序（SQL）</param>
        /// <param name="pageIndex"> 页码（为 0 则不分页）</param>
        /// <param name="pageSize"> 页大小</param>
        /// <param name="selectField"> 查询字段（SQL）</param>
        /// <param name="whereSql"> 查询条件（SQL）</param>
        /// <param name="group"> 统计条件（SQL）</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo,
                                            out int recordCount,
                                            string sort, 
                                            int pageIndex,
                                            int pageSize,
                                            string selectField = null,
                                                      string whereSql = null,
                                                      string group = null) 
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            // pageSize, group and the returned recordCount are not written to the text log. Only
            // the selected fields, the condition, the sort and the page index appear there.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：取分页数据表01，"+
              "分页取DT：" + selectField + "，" +
              "条件：" + whereSql + "，" +
              "排序：" + sort + "，" +
              "页：" + pageIndex);
            #endregion
            DataTable dt = new DataTable(CardBindEntity.TableName);
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    // Paging bypasses CardBindManager and calls DbLogic on the business helper,
                    // passing the entity table name and FieldId as the key column. sort is passed
                    // as given, with no fallback to the sort-code column as in the GetDataTable
                    // overloads. recordCount gets its value only from this call; every other path
                    // out of the method throws, which satisfies the rule that an out parameter
                    // must be assigned.
                    dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount,CardBindEntity.TableName,CardBindEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                    dt.TableName = CardBindEntity.TableName;
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public CardBindEntity GetEntity(string id)
        /// <summary> 按 Id 获取实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public CardBindEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：取实体01，"+
              "获取实体 Id：" + id);
            #endregion
            // Stays null until the manager returns. Whatever GetEntity yields for the id,
            // including null for an id it does not find, is passed back to the caller unchanged.
            CardBindEntity entity = null;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    entity = manager.GetEntity(id);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public CardBindEntity GetEntityByCode(string code)
        /// <summary> 按 Code 获取实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public CardBindEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetEntityByCode，"+
              "获取实体 Code：" + code);
            #endregion
            CardBindEntity entity = null;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Looks the record up by its code value instead of by Id, and the manager's
                    // result is returned as is.
                    entity = manager.GetEntityByCode(code);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary> 按 Code 获取 Id
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetIdByCode，"+
              "根据 Code：" + code + "，" +
              "获取 Id");
            #endregion
            // Declared without a value. The compiler accepts this because the only path that
            // reaches the return goes through the assignment in the inner try; every failure path
            // rethrows.
            string result;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The Code-to-Id lookup is written as a generic property read, with FieldCode
                    // = code as the condition and FieldId as the target column. GetNameByCode and
                    // GetNameById reuse the same call with other column pairs, for example FieldId
                    // = "7" with FieldName as the target.
                    result = manager.GetProperty(new KeyValuePair<string, object>(CardBindEntity.FieldCode, code), CardBindEntity.FieldId);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary> 按 Code 获取 Name
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetNameByCode，"+
              "根据 Code：" + code + "，" +
              "获取 Name");
            #endregion
            string result;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Same shape as GetIdByCode, with FieldName as the target column. The string
                    // returned is whatever the manager reads from that column for the matching
                    // code.
                    result = manager.GetProperty(new KeyValuePair<string, object>(CardBindEntity.FieldCode, code), CardBindEntity.FieldName);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary> 按 Id 获取 Name
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetNameById，"+
              "根据 Id：" + Id + "，" +
              "获取 Name");
            #endregion
            string result;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Here the condition column is FieldId, filled from the caller's Id argument,
                    // and the target column is still FieldName.
                    result = manager.GetProperty(new KeyValuePair<string, object>(CardBindEntity.FieldId, Id), CardBindEntity.FieldName);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary> 按指定条件获取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetProperty01，"+
              "根据 Id ：" + id + " ，" +
              "获取数据列：" + targetField);
            #endregion
            string ret;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Wraps the id into a FieldId condition, so this overload and the KeyValuePair
                    // overload below reach the same manager method. targetField is a column name
                    // and is passed through unchanged.
                    ret = manager.GetProperty(new KeyValuePair<string, object>(CardBindEntity.FieldId, id), targetField);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary> /按指定条件获取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            // parameter.Value.ToString() is evaluated while this text is built. A pair whose Value
            // is null therefore throws NullReferenceException here, before any connection opens
            // and before anything can reach the exception log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetProperty02，"+
              "根据条件：" + parameter.Key+"="+parameter.Value.ToString() + "，" +
              "获取数据列：" + targetField);
            #endregion
            string ret;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The single condition pair is handed to the manager as is. The list-of-pairs
                    // overload below goes through a different manager overload.
                    ret = manager.GetProperty(parameter, targetField);
                    }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
            }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary> 按多个指定条件获取属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">条件数组</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>属性</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetProperty03，"+
              "根据条件：" + ConvertUtil.ParametersToString(parameters) + "，" +
              "获取数据列：" + targetField);
            #endregion
            string ret;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The whole list is passed as the condition and a single string comes back.
                    // GetProperties, further down, returns every matching value as an array
                    // instead.
                    ret = manager.GetProperty(parameters, targetField);
                    }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
            }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary> 按指定条件及值设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        /// <param name="parameters">设置条件</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetProperty01，"+
              "根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // No operation-log entry is written before the update here. The entry is added
                // only after SetProperty returns, so a failed update leaves only the exception
                // log.
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    // The three calls below must stay in this order: GetUpdateLog reads the stored
                    // values for the id before SetProperty overwrites them. Swapping them would
                    // make the log entry show values that are already updated. No transaction is
                    // opened, so the write is a single manager call on the plain connection.
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // read old value for write debug log
                    string updateLog = manager.GetUpdateLog(id, parameters);
                    // set property
                    ret = manager.SetProperty(id, parameters);
                    // write debug log
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);

                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary> 按指定条件及值设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">设置条件</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetProperty02，"+
              "条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），"+
              "更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The where pair is first turned into a single Id through GetProperty with
                    // FieldId as the target, and only that id is updated. The list-of-conditions
                    // overload that follows uses GetProperties and updates every id it gets back.
                    // If this lookup yields null or an empty id, that value is what GetUpdateLog
                    // and SetProperty receive.
                    string id = manager.GetProperty(whereParameter, CardBindEntity.FieldId);
                    // read old value for write debug log
                    string updateLog = manager.GetUpdateLog(id, parameters);
                    // set property
                    ret = manager.SetProperty(id, parameters);
                    // write debug log
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary> 按指定条件及值设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters">查询条件数组</param>
        /// <param name="parameters">设置条件</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetProperty03，"+
              "条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），" +
              "更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Every id matching the condition list is fetched first, then the records are
                    // updated one at a time. An empty array leaves ret at 0 and writes no
                    // operation-log entry.
                    string[] ids = manager.GetProperties(whereParameters, CardBindEntity.FieldId);
                    // No transaction surrounds this loop. If the third of five updates fails, the
                    // first two keep their new values while the exception propagates. ret sums the
                    // manager results; for example, three ids that each return 1 give 3.
                    foreach (var id in ids)
                    {
                        // read old value for write debug log
                        string updateLog = manager.GetUpdateLog(id, parameters);
                        // set property
                        ret += manager.SetProperty(id, parameters);
                        // write debug log
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                    }
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary> 按指定条件及值设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">设置条件</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string,object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetProperty04，"+
              "条件：（" + name + ":" + string.Join(",", values) + "），"+
              "更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    // The transaction starts before the id lookup, so the lookup and every update
                    // share it. A failure anywhere in the loop rolls back the updates already made
                    // for earlier ids.
                    businessDbHelper.BeginTransaction();
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // name is the condition column matched against values, and ids receives the
                    // FieldId of each record the manager finds for them.
                    string[] ids = manager.GetProperties(name, values, CardBindEntity.FieldId);
                    foreach (var id in ids)
                    {
                        // read old value for write debug log
                        string updateLog = manager.GetUpdateLog(id, parameter);
                        // set property
                        ret += manager.SetProperty(id, parameter);
                        // write debug log
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                    }
                    // The commit runs only after the whole loop has finished, so ret is returned
                    // only for a fully applied batch.
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    // The rollback covers only the business database. Operation-log entries
                    // already added inside the loop went through the user-center connection and
                    // remain.
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary> 按指定条件及值设置属性
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameters">设置条件</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string,object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetProperty05，"+
              "条件：（" + name + ":" + string.Join(",", values) + "），" +
              "更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    businessDbHelper.BeginTransaction();
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    string[] ids = null;
                    // The check lower-cases name, so "Id", "ID" and "id" all take the direct path,
                    // where values are already ids and no lookup is made. Any other column name is
                    // first resolved to ids through GetProperties, inside the transaction.
                    if (name.ToLower() != "id")
                    {
                        ids = manager.GetProperties(name, values, CardBindEntity.FieldId);
                    }
                    else
                    {
                        // Each value becomes its string form and a null value stays null. For
                        // example, values {5, null, "a1"} give ids {"5", null, "a1"}, and that
                        // null id is then passed to GetUpdateLog and SetProperty like any other.
                        ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                    }
                    // ret adds up the manager's result for each id. The whole loop shares the
                    // transaction begun above, so a failure on any id rolls back the updates of
                    // the ids before it.
                    foreach (var id in ids)
                    {
                        // read old value for write debug log
                        string updateLog = manager.GetUpdateLog(id, parameters);
                        // set property
                        ret += manager.SetProperty(id, parameters);
                        // write debug log
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                    }
                    // The commit comes after every id has been updated, so the summed ret
                    // describes the committed set.
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    // The rollback undoes the updates on the business connection. The per-id
                    // entries already written to the operation log through the user-center helper
                    // stay, so that log can list ids whose change was rolled back.
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids,string updateField,string[] updateValues)
        /// <summary> /批量更新属性，源键值与更新键值一一对应
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids">源键（ID）</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新列值数组</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids,string updateField,string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetBatchProperties，"+
              "批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），"+
              "对应更新（列" + updateField + "的值 " +string.Join(",",updateValues)+ "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // This entry marks the start of the batch, and one more entry per id is added
                // inside the loop. A successful batch of n ids therefore leaves n + 1
                // operation-log entries.
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // ids and updateValues are paired by position, so their lengths must match. A
                    // mismatch, such as 3 ids and 2 values, is logged and thrown before the
                    // transaction begins, so no record is touched.
                    if (ids.Length != updateValues.Length)
                    {
                        Exception exErrArray = new Exception("源键值数组与更新键值数组数量不符");
                        BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exErrArray);
                        throw exErrArray;
                    }
                    businessDbHelper.BeginTransaction();
                    // i is the position shared by both arrays. With ids {"a","b"} and updateValues
                    // {"x","y"}, record "a" gets updateField = "x" and record "b" gets updateField
                    // = "y".
                    int i = 0;
                    foreach (var id in ids)
                    {
                        // read old value for write debug log
                        string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                        // set property
                        ret += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                        // write debug log
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                        // Advancing i at the end of each pass keeps it aligned with the foreach
                        // over ids. It must stay last, so that the log read and the update above
                        // both use the value for the current id.
                        i++;
                    }
                    // Reached only when every id was updated without an exception. ret then holds
                    // the sum of the manager results for all pairs.
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes,string updateField,string[] updateValues)
        /// <summary> 批量更新属性，源键值与更新键值一一对应
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes">源键（编号）</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新列值数组</param>
        /// <returns>大于或等于 0 则成功；小于 0 则失败</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes,string updateField,string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetBatchPropertiesByCode，"+
              "批量对应更新数据： 条件（ code  in ("+string.Join(",",codes) + "），"+
              "对应更新（列" + updateField + "的值 " +string.Join(",",updateValues)+ "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The transaction begins after the manager is created and before the loop, so
                    // every per-code update commits or rolls back together.
                    businessDbHelper.BeginTransaction();
                    int i = 0;
                    foreach (var code in codes)
                    {
                       // Each code is updated through the manager's KeyValuePair overload of
                       // SetProperty, which takes a FieldCode condition rather than an id. Unlike
                       // SetBatchProperties, no old values are read first. updateValues is indexed
                       // by the code's position, so it needs at least as many entries as codes;
                       // for example, 3 codes read updateValues[0] to [2].
                       ret += manager.SetProperty(new KeyValuePair<string, object>(CardBindEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                       // The entry records only the code, the column and the new value, since this
                       // method never reads the previous value.
                       BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                       i++;

                    }
                    // Committing after the loop makes the batch all-or-nothing on the business
                    // database.
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary> 按指定条件获取属性值数组
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="fieldName">条件列</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetProperties01，"+
              "根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，" +
              "获取列数组：" + targetField);
            #endregion
            string[] ret;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Returns the targetField values that the manager reads for the given
                    // condition column and values. SetProperty04 and BatchSetDeleteByCodes use the
                    // same manager call with FieldId as the target, to turn values into ids.
                    ret = manager.GetProperties(fieldName, values, targetField);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary> 按指定条件获取属性值数组
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：GetProperties02，"+
              "条件：" + ConvertUtil.ParametersToString(whereParameters) + "，" +
              "获取列值数组：" + targetField);
            #endregion
            string[] ret;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The condition-list form of the lookup above. SetProperty03 uses the same
                    // manager call with FieldId as the target to find the records it updates.
                    ret = manager.GetProperties(whereParameters, targetField);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, CardBindEntity entity, out string statusCode, out string statusMessage)
        /// <summary> 给指实体添加一个新实例，一般用于系统之间传值使用
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态吗</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, CardBindEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：Add");
            #endregion
            // result and statusCode stay empty until the manager has added the entity, and both
            // are set only on success, because any failure rethrows. statusMessage is not
            // initialized here; it is assigned in the inner try, which is the only path that
            // returns normally.
            string result = string.Empty;
            statusCode = string.Empty;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The id produced by AddEntity becomes the return value and is also written
                    // into the operation-log entry below.
                    result = manager.AddEntity(entity);
                    // statusCode is set to the OKAdd code whenever AddEntity returns without
                    // throwing, and the manager looks up the message from that code. Both values
                    // therefore describe success only.
                    statusCode = StatusCode.OKAdd.ToString();
                    statusMessage = manager.GetStateMessage(statusCode);
                    // 写调试日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, CardBindEntity entity, out string statusCode, out string statusMessage)
        /// <summary> 更新实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态吗</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, CardBindEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：Update");
            #endregion
            int ret = 0;
            statusCode = string.Empty;
            // Holds the description that GetUpdateLog builds from the stored record before the
            // update. It is declared here but used only inside the inner try.
            string log = string.Empty;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // GetUpdateLog(entity) must run before UpdateEntity, while the database still
                    // holds the previous values. The operation-log entry written after the update
                    // combines this text with entity.Id.
                    log = manager.GetUpdateLog(entity);
                    ret = manager.UpdateEntity(entity);
                    // As in Add, the status pair is set only after UpdateEntity returns. A failing
                    // update rethrows, so the caller never receives these values for a failure.
                    statusCode = StatusCode.OKUpdate.ToString();
                    statusMessage = manager.GetStateMessage(statusCode);
                    // 写调试日志
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally
            {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary> 删除
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">需要标记为删除的键值</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetDeleted01，" +
                              "Id（" + id + "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // Unlike SetDeletedByCode, the operation-log entry is added before the manager
                // call, so it exists even when SetDeleted then fails.
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The manager's result is returned unchanged, and no transaction is opened
                    // around this single call.
                    ret = manager.SetDeleted(id);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary> 根据条件删除
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter">删除条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            // parameter.Value.ToString() runs here and again in the operation-log text below. A
            // null Value therefore throws before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetDeleted02，" +
                              "条件：" + parameter.Key+"="+parameter.Value.ToString());
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The pair is passed as the condition without first being resolved to ids.
                    // BatchSetDeleteByCodes, by contrast, looks ids up before calling SetDeleted.
                    ret = manager.SetDeleted(parameter);
                    }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary> 根据条件删除
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">删除条件数组</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters)
        {
           int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetDeleted03，" +
                              "参数：" + ConvertUtil.ParametersToString(parameters));
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // The whole condition list is passed in one call without a transaction, and
                    // the manager's result is returned as is.
                    ret = manager.SetDeleted(parameters);
                    }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
             }
            catch (Exception ex) {
                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                throw ex;
            }
            finally {
                userCenterDbHelper.Close();
            }
            }
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary> 根据编号置删除标志
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：SetDeletedByCode，" +
                              "Code（" + code + "）");
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Builds a FieldCode condition from code and reuses the manager's KeyValuePair
                    // overload of SetDeleted, the same one SetDeleted02 calls.
                    ret = manager.SetDeleted(new KeyValuePair<string, object>(CardBindEntity.FieldCode,code));
                    // Logged after the manager call, so a failed deletion leaves only the
                    // exception log and no operation-log entry.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                }
                catch (Exception ex) {
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, CardBindEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary> 批量添加实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, CardBindEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：BatchAdd");
            #endregion
            // result ends up holding the id of the last entity added. An empty entities array
            // leaves it as string.Empty and still commits an empty transaction with the success
            // status.
            string result = string.Empty;
            statusCode = string.Empty;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    // Every AddEntity call shares this transaction, so a failure on the fourth
                    // entity rolls back the first three as well.
                    businessDbHelper.BeginTransaction();
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    foreach (CardBindEntity entity in entities)
                    {
                        // result is overwritten on each pass. For example, adding three entities
                        // that receive ids "a", "b" and "c" returns "c"; the earlier ids appear
                        // only in the operation log.
                        result = manager.AddEntity(entity);
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                    }
                    // The status is set once, after the loop and before the commit. If
                    // CommitTransaction throws, the catch rethrows, so the caller never receives
                    // these values for a failed batch.
                    statusCode = StatusCode.OKAdd.ToString();
                    statusMessage = manager.GetStateMessage(statusCode);
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    // Rolls back every entity added so far. Their per-entity operation-log entries
                    // were written on the other connection and remain.
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, CardBindEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary> 批量更新实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, CardBindEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：BatchUpdate");
            #endregion
            int ret = 0;
            statusCode = string.Empty;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    businessDbHelper.BeginTransaction();
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Entities are updated in array order inside one transaction. For each one,
                    // GetUpdateLog reads the stored values before UpdateEntity changes them.
                    foreach (CardBindEntity entity in entities)
                    {
                        // 写调试日志
                        string log = manager.GetUpdateLog(entity);
                        // ret accumulates the manager results; for example, two entities that each
                        // return 1 give 2. An empty array returns 0 together with the success
                        // status.
                        ret += manager.UpdateEntity(entity);
                        // Each entity's operation-log entry is written on the user-center
                        // connection, so it is not undone if a later entity fails and the business
                        // transaction rolls back.
                        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                    }
                    statusCode = StatusCode.OKUpdate.ToString();
                    statusMessage = manager.GetStateMessage(statusCode);
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary> 批量置删除标志
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids">键值数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：BatchSetDelete，" +
                              "批量设置删除标志 ids：" + string.Join(",", ids));
            #endregion
            int ret = 0;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                // A single operation-log entry lists every id and is written before the deletion
                // runs. An empty ids array logs an empty list.
                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    businessDbHelper.BeginTransaction();
                    // The whole id array goes to the manager in one call. The surrounding
                    // transaction lets all of that call's changes roll back together if it throws.
                    ret = manager.SetDeleted(ids);
                    businessDbHelper.CommitTransaction();
                }
                catch (Exception ex) {
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary> 批量置删除标志
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes">编号数组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            #region 写调试日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，" +
                              "服务：" + serviceName + "，" +
                              "方法：BatchSetDeleteByCodes，" +
                              "Code：" + string.Join(",", codes));
            #endregion
            int ret = 0;
            // Holds the ids resolved from codes. It is declared outside the connection blocks but
            // is only read inside them.
            String[] ids = null;
            #region 调用业务逻辑
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
            try {
                userCenterDbHelper.Open(UserCenterDbConnection);
                #region 调用业务逻辑
                using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                try {
                    businessDbHelper.Open(BusinessDbConnection);
                    CardBindManager manager = new CardBindManager(businessDbHelper, userInfo);
                    // Codes are turned into ids through the FieldCode column before the
                    // transaction begins, so this lookup is not part of that transaction.
                    ids = manager.GetProperties(CardBindEntity.FieldCode, codes, CardBindEntity.FieldId);
                    businessDbHelper.BeginTransaction();
                    // From here on, deletion works by id and uses the same manager overload as
                    // BatchSetDelete.
                    ret = manager.SetDeleted(ids);
                    businessDbHelper.CommitTransaction();
                    // The entry is written after the commit and lists the resolved ids, not the
                    // codes the caller sent. A failure before this point leaves no operation-log
                    // entry for the batch.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                }
                catch (Exception ex) {
                    businessDbHelper.RollbackTransaction();
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally {
                    businessDbHelper.Close();
                }
                }
                #endregion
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
            
            #endregion
                BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return ret;
        }
        #endregion
    }
}
