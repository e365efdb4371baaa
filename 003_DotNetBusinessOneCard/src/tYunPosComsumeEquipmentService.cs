/*
 * Serves one business table to remote callers: reading rows as tables, pages, single records or
 * single column values, updating columns, adding and updating records, and marking records
 * deleted. Every public method has the same shape: it starts a debug timer, writes a text log
 * line, and opens a user-center connection that carries the audit records and exception records.
 * It then opens a separate business-database connection, on which a tYunPosComsumeEquipmentManager
 * (or DbLogic, for paging) does the real work. Exceptions are recorded on the user-center
 * connection and rethrown, both connections are closed in finally blocks, and EndDebug runs only
 * when the call succeeds. The write methods that loop or work in batches wrap their
 * business-database work in a transaction that is rolled back on error.
 */
using System;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;
using System.Collections.Generic;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// WCF service class. IncludeExceptionDetailInFaults sends the details of a server exception
    /// back to the client inside the fault, so any rethrown exception reaches the caller with its
    /// message. Deriving from MarshalByRefObject lets an instance be used across application-domain
    /// boundaries by reference. The only instance fields are the service name and the two
    /// connection strings, and no method writes to any of them. Every method builds its own helpers
    /// and manager, so concurrent calls share no mutable state through this class.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tYunPosComsumeEquipmentService : MarshalByRefObject, ItYunPosComsumeEquipmentService, ItYunPosComsumeEquipmentServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tYunPosComsumeEquipment";
        /// <summary>
        /// 用户表数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 公共方法
        /// <summary>
        /// 按条件取数据集01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件字段值数组</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns every row whose fieldName column matches one of values, always sorted by
            // FieldSortCode because this overload takes no sort argument. The reflected MethodBase
            // is passed to StartDebug, EndDebug and the audit log, so each record names the exact
            // overload that ran.
            MethodBase method = MethodBase.GetCurrentMethod();
            // The returned start time is handed back to EndDebug below. An exception leaves the
            // method before EndDebug, so a failed call's timing is started but never ended.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // RealName is read before any try block, so a null userInfo throws
            // NullReferenceException here, and a null values array makes string.Join throw
            // ArgumentNullException. In both cases no connection has been opened yet. For example,
            // fieldName "Code" with values {"A1","A2"} logs the condition as "Code in (A1,A2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：" + "*" + "，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            DataTable dtBusiness = new DataTable(tYunPosComsumeEquipmentEntity.TableName);
            // Created outside the try so the outer finally can close it. It is not wrapped in a
            // using block, so the Close in that finally is its only release.
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                // The user-center connection is opened first because both the audit entry and
                // every exception log in this method write through it, including failures on the
                // business connection.
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                // The access is audited before the query runs, so a read is recorded even when it
                // later fails.
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表" + "01", method);
                // The using block disposes the business helper when the block ends, in addition to
                // the explicit Close in the inner finally.
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        // The open sits inside the inner try, so a failure to connect to the
                        // business database is logged on the user-center connection and rethrown
                        // like any query error.
                        dbHelper.Open(this.BusinessDbConnection);
                        // The manager is bound to this call's business connection and user, and it
                        // is discarded when the call ends.
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        dtBusiness = tYunPosComsumeEquipmentManager.GetDataTable(fieldName, values, tYunPosComsumeEquipmentEntity.FieldSortCode);
                        // The table name is set again after the manager returns because a
                        // DataTable without a name cannot be serialized, and the returned table
                        // need not carry the entity's table name.
                        dtBusiness.TableName = tYunPosComsumeEquipmentEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
                        throw ex;
                    }
                    finally
                    {
                        // Runs on success and on failure, so the business connection is released
                        // before control returns to the outer block.
                        dbHelper.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                // Closed last because the inner catch still needs this connection to log
                // exceptions from the business side.
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return dtBusiness;
        }

        /// <summary>
        /// 按条件取数据集02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="selectField">要产生DataTable的字段名</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Returns rows filtered by caller-supplied SQL text rather than parameters.
            // selectField, whereSql and sort are optional, and they are passed to the manager
            // exactly as received, except for the sort fallback below.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The raw whereSql text is written into the text log unchanged, so the log shows the
            // exact condition that reached the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表" + "02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the entity's sort-code column. For example, sort
            // "" becomes FieldSortCode, while a caller-given column name passes through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tYunPosComsumeEquipmentEntity.FieldSortCode;
            }
            DataTable dtBusiness = new DataTable(tYunPosComsumeEquipmentEntity.TableName);
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表" + "02", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The manager takes the arguments in the order selectField, whereSql,
                        // sort, which matches the public signature after userInfo.
                        dtBusiness = tYunPosComsumeEquipmentManager.GetDataTable(selectField, whereSql, sort);
                        dtBusiness.TableName = tYunPosComsumeEquipmentEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return dtBusiness;
        }
        /// <summary>
        /// DTTable类型的数据集带参数查询03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">要产生DataTable的字段名</param>
        /// <param name="sort">排序字段</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same query as overload 02, except the condition comes as a list of name/value pairs
            // instead of raw SQL text. selectField and sort are optional.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // ParametersToString renders the pair list only for the text log. The query itself
            // receives the list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "获取数据表" + "03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as overload 02: no sort means ordering by FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tYunPosComsumeEquipmentEntity.FieldSortCode;
            }
            DataTable dtBusiness = new DataTable(tYunPosComsumeEquipmentEntity.TableName);
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取数据表" + "03", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The manager call puts selectField before parameters, while the public
                        // signature lists parameters first. Keep the order when editing this call.
                        dtBusiness = tYunPosComsumeEquipmentManager.GetDataTable(selectField, parameters, sort);
                        dtBusiness.TableName = tYunPosComsumeEquipmentEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return dtBusiness;
        }

        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="recordCount">返回的记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">要产生DataTable的字段名</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组依据</param>
        /// <returns>返回数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Returns one page of rows, with the total match count in recordCount. This method
            // bypasses the manager and calls DbLogic directly, passing the entity's table name and
            // FieldId so that DbLogic knows which table and key column to page over.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // Unlike overloads 02 and 03, sort is not given a default here, so a null or empty
            // sort reaches DbLogic as it is.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dtBusiness = new DataTable(tYunPosComsumeEquipmentEntity.TableName);
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取分页数据表" + "01", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        // recordCount is assigned only by this call. If the call throws, the
                        // method leaves by exception, so the out parameter never needs another
                        // assignment. selectField, whereSql and group are passed through as given.
                        dtBusiness = DbLogic.GetDataTableByPage(dbHelper, out recordCount, tYunPosComsumeEquipmentEntity.TableName, tYunPosComsumeEquipmentEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                        dtBusiness.TableName = tYunPosComsumeEquipmentEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return dtBusiness;
        }

        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>返回实体类</returns>
        public tYunPosComsumeEquipmentEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Fetches one record by primary key through the manager. The audit label names the
            // overload, and the text log records the id requested.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "取实体01，获取实体 Id：" + id);
            // Starts as null and is overwritten by the manager's result on every successful path.
            // Failures throw, so this null is never returned by a failed lookup.
            tYunPosComsumeEquipmentEntity entity = null;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取实体" + "01", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // Whatever the manager returns for an id with no matching row is returned
                        // to the caller unchanged.
                        entity = tYunPosComsumeEquipmentManager.GetEntity(id);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="code">实体类编号</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>返回实体类</returns>
        public tYunPosComsumeEquipmentEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the manager looks the record up by its code value
            // instead of its key.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetEntityByCode，获取实体 Code：" + code);
            tYunPosComsumeEquipmentEntity entity = null;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号取实体", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The code is passed to the manager as received. The audit entry is
                        // written before this call, so a lookup is recorded even if it throws.
                        entity = tYunPosComsumeEquipmentManager.GetEntityByCode(code);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return entity;
        }

        /// <summary>
        /// 按代码取Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>返回Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Maps a code to its primary key by asking the generic GetProperty for FieldId under
            // the condition FieldCode = code.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetIdByCode，根据 Code：" + code + "，获取 Id");
            // No initializer is needed: every path that reaches the return assigns id inside the
            // inner try, and every other path throws.
            string id;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取编号", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The condition is a single key/value pair on the code column, so this
                        // method and GetNameByCode differ only in the target column.
                        id = tYunPosComsumeEquipmentManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldCode, code), tYunPosComsumeEquipmentEntity.FieldId);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return id;
        }

        /// <summary>
        /// 按代码取Name
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>返回名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Maps a code to its name, using the same single-condition GetProperty lookup as
            // GetIdByCode but returning FieldName.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameByCode，根据 Code：" + code + "，获取 Name");
            string name;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The condition is FieldCode = code and the target is FieldName. Changing
                        // only the target column here would return any other column for a code.
                        name = tYunPosComsumeEquipmentManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldCode, code), tYunPosComsumeEquipmentEntity.FieldName);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return name;
        }

        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="Id">主键 </param>
        /// <param name="userInfo">当前用户</param>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Looks up the name column for one primary key value. The condition pair is built on
            // FieldId instead of FieldCode.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetNameById，根据 Id：" + Id + "，获取 Name");
            string name;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按Id取Name", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // Same GetProperty call shape as GetNameByCode. Only the condition column
                        // differs.
                        name = tYunPosComsumeEquipmentManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldId, Id), tYunPosComsumeEquipmentEntity.FieldName);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="id">操作记录Id</param>
        /// <param name="targetField">返回列名</param>
        /// <returns>返回列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // The general form of the by-id lookups: it returns the value of any caller-named
            // targetField for the row with the given id. The column name is passed through as
            // received.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string value;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性" + "01", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The id is wrapped into a FieldId condition pair, so this call behaves
                        // like GetProperty02 with that pair.
                        value = tYunPosComsumeEquipmentManager.GetProperty(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldId, id), targetField);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">返回列名</param>
        /// <returns>返回列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Returns targetField for a single caller-built condition pair, which may name any
            // column.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // KeyValuePair is a struct, so parameter itself cannot be null, but a null Value makes
            // the ToString call throw NullReferenceException here, before either connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string value;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性" + "02", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The pair goes to the manager untouched, so its Key must be a column name
                        // that the manager accepts.
                        value = tYunPosComsumeEquipmentManager.GetProperty(parameter, targetField);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return value;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">返回列名</param>
        /// <returns>返回列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Like GetProperty02, but takes several condition pairs, which are handed to the
            // manager as one list.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The list is rendered with ParametersToString for the log only. The lookup uses the
            // list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string value;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "获取属性" + "03", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // Only one string comes back, even though the list can describe a
                        // condition that several rows meet.
                        value = tYunPosComsumeEquipmentManager.GetProperty(parameters, targetField);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return value;
        }

        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <param name="userInfo">当前操作用户</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns named in parameters on the row with the given id and returns the
            // manager's result. There is no audit entry up front. The single audit record is
            // written after the update succeeds and includes the change text.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The id and the rendered parameter list both go into the text log before any database
            // work, so even calls that fail leave this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                // The user-center connection is opened even though no audit is written before the
                // update, because both the success audit and the exception logs use it.
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // 更新数据
                        string log = tYunPosComsumeEquipmentManager.GetUpdateLog(id, parameters);
                        // The change text on the previous line is built before this write. Moving
                        // it after the update would build it once the row has already changed.
                        returnValue = tYunPosComsumeEquipmentManager.SetProperty(id, parameters);
                        // Written only after a successful update, so a failed update leaves just
                        // the exception log and no audit record.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性" + "01", method, "更新 (Id:" + id + ")：" + log);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Finds the id of the record matching one condition pair, then updates it like
            // SetProperty01. Only the single id string returned by the lookup is updated.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // This ParametersToString overload takes the single condition pair, while the update
            // list goes through the list overload.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // 更新数据
                        string id = tYunPosComsumeEquipmentManager.GetProperty(whereParameter, tYunPosComsumeEquipmentEntity.FieldId);
                        // The id comes from the lookup on the line above. The change text is built
                        // from that id before the write, just as in SetProperty01.
                        string log = tYunPosComsumeEquipmentManager.GetUpdateLog(id, parameters);
                        // No transaction wraps the lookup and the update, so they run as two
                        // separate statements on the business connection.
                        returnValue = tYunPosComsumeEquipmentManager.SetProperty(id, parameters);
                        // The audit record uses the resolved id, not the original condition, so
                        // the log shows which row was changed.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性" + "02", method, "更新(Id:" + id + ")：" + log);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves every id that matches the condition list and applies the same updates to
            // each one in turn. The return value is the sum of the manager's per-id results.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The condition list and the update list are each rendered with ParametersToString so
            // both appear in one log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // 更新数据
                        string[] ids = tYunPosComsumeEquipmentManager.GetProperties(whereParameters, tYunPosComsumeEquipmentEntity.FieldId);
                        // Unlike overloads 04 and 05, no transaction wraps this loop. If no id
                        // matches, the loop does nothing and the method returns 0 with no audit
                        // records. For example, two matched ids each reporting 1 give a return
                        // value of 2.
                        foreach (string id in ids)
                        {
                            // The change text is built per id before its write, so each audit
                            // entry describes one row.
                            string log = tYunPosComsumeEquipmentManager.GetUpdateLog(id, parameters);
                            // += accumulates across ids. Using = instead would return only the
                            // last id's result.
                            returnValue += tYunPosComsumeEquipmentManager.SetProperty(id, parameters);
                            // One audit record per updated id, written only after that id's update
                            // succeeds.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性" + "03", method, "更新(id:" + id + ")：" + log);
                        }
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="name">查询属性</param>
        /// <param name="values">查询值</param>
        /// <param name="parameter">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Updates one column pair on every record whose name column matches any of values. The
            // lookup and all updates run inside one business-database transaction.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // string.Join over object[] uses each element's ToString and writes null elements as
            // empty text, but a null values array throws ArgumentNullException before any work
            // starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        // The transaction begins right after the open and before the id lookup, so
                        // the lookup and every update share it.
                        dbHelper.BeginTransaction();
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // 更新数据
                        string[] ids = tYunPosComsumeEquipmentManager.GetProperties(name, values, tYunPosComsumeEquipmentEntity.FieldId);
                        // Each id found by the lookup gets its own change text, update and audit
                        // entry. If no id is found, the transaction commits with nothing changed
                        // and the method returns 0.
                        foreach (string id in ids)
                        {
                            string log = tYunPosComsumeEquipmentManager.GetUpdateLog(id, parameter);
                            // Accumulates the manager's per-id result into the total returned to
                            // the caller.
                            returnValue += tYunPosComsumeEquipmentManager.SetProperty(id, parameter);
                            // Audit rows go through the user-center connection, which takes no
                            // part in this transaction, so a later rollback does not remove audit
                            // rows that were already written.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性" + "04", method, "更新(id:" + id + ")：" + log);
                        }
                        // Committed only after every id has been processed, so either all updates
                        // in this call are kept or none are.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Any failure inside the try, including a failed lookup, undoes the
                        // updates already made in this call before the exception is logged and
                        // rethrown.
                        dbHelper.RollbackTransaction();
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="name">查询属性</param>
        /// <param name="values">查询值</param>
        /// <param name="parameters">更新参数</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but applies a list of column updates and can skip the id lookup
            // when the condition column is the key itself.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The conditions and the update list are written to the text log before the
            // transaction starts, so a rolled-back call still leaves its intent in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        // All lookups and updates below share this transaction, and the commit at
                        // the end makes them permanent together.
                        dbHelper.BeginTransaction();
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // 更新数据
                        string[] ids = null;
                        // The test ignores case: "id", "Id" and "ID" all take the direct path, and
                        // any other name goes through the lookup. A null name throws inside the
                        // try, which leads to the rollback path.
                        if (name.ToLower() != "id")
                        {
                            // The lookup returns the key of every record whose name column holds
                            // one of the values.
                            ids = tYunPosComsumeEquipmentManager.GetProperties(name, values, tYunPosComsumeEquipmentEntity.FieldId);
                        }
                        else
                        {
                            // The values are used as ids directly. ConvertAll maps each element
                            // through ToString and keeps null elements as null, so values {12,
                            // null} become ids {"12", null}.
                            ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                        }
                        // The loop body matches SetProperty04's except that a whole update list is
                        // applied per id. The per-id results are summed.
                        foreach (string id in ids)
                        {
                            string log = tYunPosComsumeEquipmentManager.GetUpdateLog(id, parameters);
                            returnValue += tYunPosComsumeEquipmentManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置属性" + "05", method, "更新(id:" + id + ")：" + log);
                        }
                        // Committed only after every id has been updated. Audit entries written
                        // inside the loop are not part of this transaction.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back every update made in this call before the exception is logged
                        // and rethrown.
                        dbHelper.RollbackTransaction();
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="ids">主键集合</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>执行结果</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Sets one column to a different value on each record: ids[i] receives
            // updateValues[i]. All updates run in one transaction, and the return value is the sum
            // of the per-id results.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // Both arrays are joined for the log line, so a null ids or updateValues array throws
            // ArgumentNullException here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                // A start marker is audited before any work, and each update adds its own audit
                // entry afterwards. A failed call therefore still shows that it started.
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性-开始", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The arrays must be the same length because values are paired with ids by
                        // position. For example, ids {"a","b"} with values {"x","y"} set record a
                        // to x and record b to y.
                        if (ids.Length != updateValues.Length)
                        {
                            // The mismatch is raised before BeginTransaction, so no update has
                            // been attempted when this exception leaves.
                            Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                            BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                            // 异常向上抛
                            throw ex;
                        }
                        // The transaction starts only after the length check has passed.
                        dbHelper.BeginTransaction();
                        // i is a position counter kept in step with the foreach over ids, so
                        // updateValues[i] always belongs to the current id.
                        int i = 0;
                        // 更新数据
                        foreach (string id in ids)
                        {
                            // The single-pair change text is built before the write, using the
                            // same column and value as the update on the next line.
                            string log = tYunPosComsumeEquipmentManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            // Each call updates one record's updateField with its paired value.
                            // The per-id results are summed into returnValue.
                            returnValue += tYunPosComsumeEquipmentManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "设置批量属性", method, "更新(id:" + id + ")：" + log);
                            // The increment must stay at the end of the loop body. Moving it
                            // earlier would pair each id with the next id's value.
                            i++;
                        }
                        // Committed only after every pair has been written. Any exception rolls
                        // back all earlier pairs in this call.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        dbHelper.RollbackTransaction();
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量更新数据ByCode
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="codes">编号集合</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>执行结果</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties, but matches records by code through the manager's two-pair
            // SetProperty, so each code can update every record that carries it. No change text is
            // built, and the audit records the code, column and value instead.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // A null codes or updateValues array throws in string.Join here, before either
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The transaction begins after the manager is created, and all code
                        // updates below share it.
                        dbHelper.BeginTransaction();
                        // This method has no length check. A shorter updateValues array throws
                        // IndexOutOfRangeException partway through, which rolls back the earlier
                        // updates, and extra values beyond codes.Length are ignored.
                        int i = 0;
                        foreach (string code in codes)
                        {
                            // The first pair is the condition FieldCode = code, and the second
                            // pair is the column and value to set. Whatever count the manager
                            // returns for that code is added to the total.
                            returnValue += tYunPosComsumeEquipmentManager.SetProperty(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                            // Written after each successful update. The audit entry records the
                            // raw code and value rather than a resolved id.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号设置批量属性", method, "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                            // Keeps i aligned with the current code, so the value paired with
                            // codes[k] is updateValues[k].
                            i++;
                        }
                        // All code updates become permanent together, only after the last one
                        // succeeds.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        dbHelper.RollbackTransaction();
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 获取属性列
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件字段值数组</param>
        /// <param name="targetField">要返回的字段</param>
        /// <returns>返回列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns targetField for every record whose fieldName column matches one of values,
            // as a string array. It is the same lookup that SetProperty04 uses to resolve ids.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The values array is joined for the log, so a null array throws here before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] propertyValues;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性" + "01", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // fieldName, values and targetField are passed through as received, so the
                        // column names must be ones the manager accepts.
                        propertyValues = tYunPosComsumeEquipmentManager.GetProperties(fieldName, values, targetField);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return propertyValues;
        }

        /// <summary>
        /// 获取属性列
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">要返回的字段</param>
        /// <returns>返回列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Returns targetField for every record that meets the condition list. It is the lookup
            // that SetProperty03 uses to resolve ids.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // The condition list is rendered for the text log only. The manager receives the list
            // itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] propertyValues;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "取多属性" + "02", method);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The array comes straight from the manager, and no empty-array
                        // substitution is done here.
                        propertyValues = tYunPosComsumeEquipmentManager.GetProperties(whereParameters, targetField);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return propertyValues;
        }

        #endregion
        #region 增删改方法
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the new key as a string. On success statusCode is the
            // name of StatusCode.OKAdd, and statusMessage is the manager's text for that code.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Add");
            // Stays empty unless AddEntity succeeds. A failure throws instead of returning this
            // value.
            string returnValue = string.Empty;
            // statusCode is reset up front, but statusMessage is assigned only on success, which
            // the compiler accepts because every failure path throws.
            statusCode = string.Empty;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // AddEntity's result is the key that is returned and recorded in the audit
                        // entry.
                        returnValue = tYunPosComsumeEquipmentManager.AddEntity(entity);
                        // ToString on the enum value yields its member name, and GetStateMessage
                        // takes that name to produce the message.
                        statusCode = StatusCode.OKAdd.ToString();
                        statusMessage = tYunPosComsumeEquipmentManager.GetStateMessage(statusCode);
                        // Audited after the insert so that the record can include the new key. A
                        // failed insert leaves only the exception log.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "新增实体", method, "新增，Id（" + returnValue + ")");
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int Update(BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's result, setting statusCode and
            // statusMessage like Add but from StatusCode.OKUpdate.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "Update");
            int returnValue = 0;
            statusCode = string.Empty;
            // Holds the change text between its creation before the update and its use in the
            // audit entry afterwards.
            string updateLog = string.Empty;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The change text is built before UpdateEntity runs. Reordering would
                        // build it after the stored row has been overwritten.
                        updateLog = tYunPosComsumeEquipmentManager.GetUpdateLog(entity);
                        // The returned value is passed back to the caller unchanged as the
                        // method's result.
                        returnValue = tYunPosComsumeEquipmentManager.UpdateEntity(entity);
                        statusCode = StatusCode.OKUpdate.ToString();
                        statusMessage = tYunPosComsumeEquipmentManager.GetStateMessage(statusCode);
                        // The audit entry pairs the entity's Id with the change text gathered
                        // before the write.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "更新", method, "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按Id设置删除状态
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the record with the given id as deleted through the manager's SetDeleted and
            // returns its result. No transaction is used for this single call.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                // Audited before the delete runs, so the attempt is recorded with its id even if
                // the delete then fails.
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态" + "01", method, "Id（" + id + "）");
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The second argument is fixed at false here, as in SetDeleted03 and both
                        // batch methods.
                        returnValue = tYunPosComsumeEquipmentManager.SetDeleted(id, false);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 按参数设置删除状态
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Marks deleted every record matched by one condition pair, using the manager's
            // single-pair SetDeleted.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // A null parameter.Value throws NullReferenceException here, before any connection
            // opens. The audit call below reads Value the same way.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                // The condition is audited before the delete, so an attempt is recorded even when
                // the delete fails.
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态" + "02", method, "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The pair is passed on untouched, and the manager's result is returned as
                        // the method's result.
                        returnValue = tYunPosComsumeEquipmentManager.SetDeleted(parameter);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按参数集合设置删除状态
        /// </summary>
        /// <param name="parameters">参数集合</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Marks deleted the records matched by a list of condition pairs, auditing the
            // rendered list before the delete runs.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                // The same rendered list is used for the text log and the audit entry, so the two
                // records can be matched up.
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "置删除状态" + "03", method, "参数：" + ConvertUtil.ParametersToString(parameters));
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // Unlike the single-pair overload, this manager call takes a second
                        // argument, passed here as false.
                        returnValue = tYunPosComsumeEquipmentManager.SetDeleted(parameters, false);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="code">编号</param>
        /// <param name="userInfo">当前操作用户</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Marks records deleted by code. The condition pair is built here on FieldCode, and
            // the audit is written only after the delete succeeds.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // This reuses the single-pair SetDeleted, so it behaves like SetDeleted02
                        // called with FieldCode = code.
                        returnValue = tYunPosComsumeEquipmentManager.SetDeleted(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldCode, code));
                        // Written after the delete, so a failed delete leaves no audit entry,
                        // unlike SetDeleted01 to SetDeleted03, which audit first.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "按编号置删除状态", method, "编号：" + code);
                    }
                    catch (Exception ex)
                    {
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量新增记录
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity in one transaction. returnValue is overwritten on each pass, so
            // the caller gets the key of the last entity added.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchAdd");
            // With an empty entities array the loop never runs: the method commits nothing,
            // returns this empty string and still reports OKAdd.
            string returnValue = string.Empty;
            statusCode = string.Empty;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        // The transaction begins before the manager is created, and all inserts
                        // below share it.
                        dbHelper.BeginTransaction();
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The inserts run in array order, so the key returned is the key of the
                        // final element of entities.
                        foreach (tYunPosComsumeEquipmentEntity entity in entities)
                        {
                              // Each key is kept only long enough for the audit entry on the next
                              // line, then replaced by the next insert's key.
                              returnValue = tYunPosComsumeEquipmentManager.AddEntity(entity);
                              // One audit entry per inserted key. A rollback on the business
                              // connection does not remove entries that are already written.
                              BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量新增实体", method, "Id（" + returnValue + "）");
                        }
                        // The status is set once, after the loop, and covers the whole batch.
                        statusCode = StatusCode.OKAdd.ToString();
                        statusMessage = tYunPosComsumeEquipmentManager.GetStateMessage(statusCode);
                        // Committed after the status text has been computed, so an exception from
                        // GetStateMessage also rolls back every insert.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Undoes every insert in this call before the exception is logged and
                        // rethrown.
                        dbHelper.RollbackTransaction();
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction and returns the sum of the manager's
            // per-entity results. An empty array returns 0 and still reports OKUpdate.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchUpdate");
            int returnValue = 0;
            statusCode = string.Empty;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        // All per-entity updates share this transaction, and the commit below
                        // makes them permanent together.
                        dbHelper.BeginTransaction();
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        foreach (tYunPosComsumeEquipmentEntity entity in entities)
                        {
                            // Each entity's change text is built before its own UpdateEntity call,
                            // so it reflects the row before that update.
                            string updateLog = tYunPosComsumeEquipmentManager.GetUpdateLog(entity);
                            // Accumulates each entity's result into the total returned to the
                            // caller.
                            returnValue += tYunPosComsumeEquipmentManager.UpdateEntity(entity);
                            // One audit entry per entity, written right after that entity's update
                            // succeeds.
                            BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量更新实体", method, "Id：" + entity.Id + "，" + updateLog);
                        }
                        statusCode = StatusCode.OKUpdate.ToString();
                        statusMessage = tYunPosComsumeEquipmentManager.GetStateMessage(statusCode);
                        // Committed only after every entity has been updated and the status
                        // message has been produced.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Undoes every update from this call before the exception is logged and
                        // rethrown.
                        dbHelper.RollbackTransaction();
                        // 写入日志
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                        // 异常向上抛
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }
        /// <summary>
        /// 批量设置删除状态
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="ids">主键</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Marks all given ids deleted with a single manager call inside a transaction and
            // returns the manager's result.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // A null ids array throws in string.Join here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                // Audited before the delete, listing every requested id, so a failed batch is
                // still recorded.
                BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", method, "Id：" + string.Join(",", ids));
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The transaction wraps only the single SetDeleted call. It begins after
                        // the manager is constructed.
                        dbHelper.BeginTransaction();
                        // The whole array goes to the manager in one call, not id by id as in the
                        // SetProperty loops.
                        returnValue = tYunPosComsumeEquipmentManager.SetDeleted(ids, false);
                        // Committing makes the delete permanent. Any exception rolls it back
                        // through the catch below.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back before logging, so the business connection is left without
                        // the partial delete when the exception is rethrown.
                        dbHelper.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                // 写入日志
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                // 异常向上抛
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 批量置删除状态ByCode
        /// </summary>
        /// <param name="userInfo">当前操作用户</param>
        /// <param name="codes">编号</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves the given codes to keys, then marks those keys deleted in one transaction.
            // The audit entry lists the resolved ids rather than the codes.
            MethodBase method = MethodBase.GetCurrentMethod();
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, method);
            // A null codes array throws in string.Join here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：" + "BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            // Declared outside the try so that the id lookup result can be reused by both the
            // delete and the audit entry.
            string[] ids = null;
            IDbHelper dbHelperUserCenter = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelperUserCenter.Open(this.UserCenterDbConnection);
                using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        dbHelper.Open(this.BusinessDbConnection);
                        tYunPosComsumeEquipmentManager tYunPosComsumeEquipmentManager = new tYunPosComsumeEquipmentManager(dbHelper, userInfo);
                        // The lookup runs before BeginTransaction, so it is not part of the
                        // transaction that the delete uses.
                        ids = tYunPosComsumeEquipmentManager.GetProperties(tYunPosComsumeEquipmentEntity.FieldCode, codes, tYunPosComsumeEquipmentEntity.FieldId);
                        // The transaction covers only the delete of the ids just found.
                        dbHelper.BeginTransaction();
                        // The ids from the lookup are passed as one array, exactly as in
                        // BatchSetDelete.
                        returnValue = tYunPosComsumeEquipmentManager.SetDeleted(ids, false);
                        dbHelper.CommitTransaction();
                        // Audited only after the commit, so a failed or rolled-back delete leaves
                        // no audit entry, unlike BatchSetDelete, which audits first.
                        BaseLogManager.Instance.Add(dbHelperUserCenter, userInfo, this.serviceName, "批量置删除状态", method, "Id：" + string.Join(",", ids));
                    }
                    catch (Exception ex)
                    {
                        // Undoes the delete before the exception is logged and rethrown.
                        dbHelper.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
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
                // This outer handler sees failures from the user-center open and anything rethrown
                // by the inner catch, and it records them on the user-center connection before
                // rethrowing.
                BaseExceptionManager.LogException(dbHelperUserCenter, userInfo, ex);
                throw ex;
            }
            finally
            {
                dbHelperUserCenter.Close();
            }
            BaseBusinessLogic.EndDebug(method, debugStartTime);
            return returnValue;
        }
        #endregion
    }
}
