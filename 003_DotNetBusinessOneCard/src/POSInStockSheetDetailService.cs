/*
 * Exposes a WCF service over in-stock sheet detail records. Each call of
 * POSInStockSheetDetailManager, or of DbLogic for paging, is wrapped in the same frame: start a
 * debug timer, write a text log line, and open a user-center connection for audit and exception
 * logging. A second connection to the business database then does the actual read or write, after
 * which both connections are closed and the timer stopped. Only the business connection ever
 * carries a transaction, so audit entries written through the user-center connection are never
 * part of a rollback. Reads write their audit entry before touching data; most writes add it
 * afterwards, once an Id or change description is known. Every exception is logged and rethrown,
 * so callers get a fault rather than a default value.
 */
using DotNet.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

/// <summary>
/// 服务：入库单据明细表Web服务
/// 重写于2018.4.10
/// </summary>
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 服务：入库单据明细表Web服务
    /// 重写于2018.4.10
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class POSInStockSheetDetailService : System.MarshalByRefObject, IPOSInStockSheetDetailService, IPOSInStockSheetDetailServiceAuto
    {

        /// <summary>
        /// Service label passed into every BaseLogManager audit entry and embedded in most text log
        /// lines, so entries from this class can be told apart from those of other services sharing
        /// the same log tables.
        /// </summary>
        private string serviceName = "POSInStockSheetDetail";
        //构建一个环境上下文（必须定义如下一行）
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        //构建一个环境上下文（必须定义如下一行）
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数
        /// <summary>
        /// The constructor does no work. Both connection strings are captured by field initializers
        /// when the instance is created, so a later change to BaseSystemInfo is not seen by an
        /// instance that already exists.
        /// </summary>
        public POSInStockSheetDetailService()
        {

        }
        #endregion

        #region public System.Data.DataTable GetDataTable() 获取数据表01
        /// <summary>
        /// 获取数据表,需要访问用户授权数据库
        /// </summary>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns an int that is handed back to EndDebug to time the call. EndDebug
            // is reached only when no exception escapes, so failed calls never get a matching end
            // entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join runs before any database work, so a null values array throws
            // ArgumentNullException here, and a null userInfo fails on RealName. An empty array is
            // logged as "in ()".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Overwritten by the manager's result on every path that reaches the return; the
            // initial table only gives the variable a definite value.
            DataTable dataTable = new DataTable(POSInStockSheetDetailEntity.TableName);
            // Connection to the user-center database, used in this method only for the audit entry
            // and for exception logging, never for the detail rows themselves.
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                // If opening fails, control goes straight to the outer catch and the business
                // connection is never created.
                dbHelper.Open(UserCenterDbConnection);
                // The audit entry is written before the query, so the read is recorded even when
                // the query later fails.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                // Second, independent connection to the business database where the detail rows
                // live; the using block disposes it after the explicit Close in the inner finally.
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Asks for rows whose fieldName column matches any entry of values,
                        // ordered by the sort-code column. For example, fieldName Id with values
                        // {"a","b"} requests the rows with Id a or Id b.
                        dataTable = manager.GetDataTable(fieldName, values, POSInStockSheetDetailEntity.FieldSortCode);
                        // The name is set again because serializing a DataTable over WCF needs a
                        // non-empty TableName, whatever name the manager's table came back with.
                        dataTable.TableName = POSInStockSheetDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        // Business-side failures are logged through the user-center connection and
                        // rethrown. The rethrow lands in the outer catch, which logs the same
                        // exception again before it reaches the caller.
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        // Runs on success and failure alike, so the business connection is closed
                        // before the user-center connection in the outer finally.
                        helperBusiness.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from opening the user-center connection or writing the audit
                // entry, as well as anything rethrown by the inner catch.
                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                throw ex;
            }
            finally
            {
                // Closed last, because both catch blocks need it open to log exceptions.
                dbHelper.Close();
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            // Reached only on success; the returned table always carries the entity table name.
            return dataTable;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable() 获取数据表02
        /// <summary>
        /// 获取数据表,需要访问用户授权数据库，为权限管理的主要入口，一般不需要下载所有的信息，所以取得的字段有限，需要根据键值二次访问数据库获取详细信息
        /// </summary>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are concatenated raw into the text log, with null
            // shown as empty text. The sort logged is the caller's value, before the default below
            // is applied.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                // A null or empty sort falls back to the sort-code column, so an omitted sort
                // still sends an ordering to the manager. For example, sort "" becomes
                // POSInStockSheetDetailEntity.FieldSortCode.
                sort = POSInStockSheetDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(POSInStockSheetDetailEntity.TableName);
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // As with the other reads, the audit entry precedes the query.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // whereSql reaches the manager as condition text, and selectField chooses
                        // the columns; null for either is passed on unchanged.
                        dataTable = manager.GetDataTable(selectField, whereSql, sort);
                        // Renamed for WCF serialization, as in the first overload.
                        dataTable.TableName = POSInStockSheetDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public System.Data.DataTable GetDataTable() 获取数据表03
        /// <summary>
        /// 获取数据表,需要访问用户授权数据库，为权限管理的主要入口，一般不需要下载所有的信息，所以取得的字段有限，需要根据键值二次访问数据库获取详细信息
        /// </summary>
        public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value list for the log line. The sort
            // written here is still the caller's raw value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as GetDataTable02: an empty or null sort becomes the sort-code
                // column.
                sort = POSInStockSheetDetailEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(POSInStockSheetDetailEntity.TableName);
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // Audit entry written before the business connection opens.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Conditions arrive as key/value pairs rather than SQL text, and are
                        // handed to the manager together with the column selection and sort.
                        dataTable = manager.GetDataTable(selectField, parameters, sort);
                        // Renamed so the serialized result carries the entity table name.
                        dataTable.TableName = POSInStockSheetDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public System.Data.DataTable GetDataTableByPage() 取分页数据表01
        /// <summary>
        /// 取分页数据表
        /// </summary>
        public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike GetDataTable02 and 03, sort is not defaulted here; whatever the caller
            // passes, including null, goes to DbLogic as is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(POSInStockSheetDetailEntity.TableName);
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // Audit entry before paging starts.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        // Paging bypasses the manager and calls DbLogic directly, naming the
                        // entity table and its Id column. pageIndex and pageSize pass straight
                        // through, so their base and bounds are whatever DbLogic enforces.
                        // recordCount is filled by DbLogic and is only meaningful when the method
                        // returns normally.
                        dataTable = DbLogic.GetDataTableByPage(helperBusiness, out recordCount, POSInStockSheetDetailEntity.TableName, POSInStockSheetDetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                        // Renamed so the page serializes with the entity table name.
                        dataTable.TableName = POSInStockSheetDetailEntity.TableName;
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public POSInStockSheetDetailEntity GetEntity() 取实体01
        /// <summary>
        /// 取得实体,需要访问业务数据库
        /// </summary>
        /// <param name="id">获取实体 Id</param>
        public POSInStockSheetDetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity. Whether an unknown id gives null or
            // an empty entity is decided by the manager, so callers should check for both.
            POSInStockSheetDetailEntity entity = null;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // Audit entry written before the lookup.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Single-entity lookup by primary key; no transaction, because nothing is
                        // written.
                        entity = manager.GetEntity(id);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public POSInStockSheetDetailEntity GetEntityByCode() 取实体01
        /// <summary>
        /// 根据编号取得实体,需要访问业务数据库
        /// </summary>
        /// <param name="code">获取实体 Code</param>
        public POSInStockSheetDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log names the method in English while the audit entry below uses its own
            // label; both are written before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            POSInStockSheetDetailEntity entity = null;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Looks the entity up by the code column rather than by Id. If several
                        // rows share a code, which one comes back is up to the manager.
                        entity = manager.GetEntityByCode(code);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode() 按编号获取Id
        /// <summary>
        /// 按编号获取Id
        /// </summary>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned until the manager returns. The compiler accepts this because every
            // path that skips the assignment ends in a throw.
            string result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Reads the Id column of the row whose code column equals code. The
                        // single-condition GetProperty overload returns one string, even if
                        // several rows match. For example, code "C001" returns the Id stored on
                        // the row coded C001.
                        result = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldCode, code), POSInStockSheetDetailEntity.FieldId);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameByCode() 按编号获取Name
        /// <summary>
        /// 按编号获取Name
        /// </summary>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logged before any connection opens, with the code as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Same lookup as GetIdByCode, but the name column is read instead of the
                        // Id column.
                        result = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldCode, code), POSInStockSheetDetailEntity.FieldName);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById() 按Id获取Name
        /// <summary>
        /// 按Id获取Name
        /// </summary>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter Id is used only as the value matched against the Id column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Matches on the Id column and reads the name column, which is
                        // GetProperty01 with targetField fixed.
                        result = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldId, Id), POSInStockSheetDetailEntity.FieldName);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty() 获取属性01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column are recorded in the text log before any query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // targetField is any column name chosen by the caller and is passed to the
                        // manager unchanged; the row is selected by Id.
                        result = manager.GetProperty(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldId, id), targetField);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty() 获取属性02
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs before any database work, so a null Value throws
            // NullReferenceException here instead of querying for a null column.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // The caller's single pair is the whole condition, so the key can be any
                        // column, not only Id or code.
                        result = manager.GetProperty(parameter, targetField);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty() 获取属性03
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log line via ConvertUtil.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // All pairs in parameters are passed together as the condition, and one
                        // string for targetField comes back.
                        result = manager.GetProperty(parameters, targetField);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty() 根据id设置列值;
        /// <summary>
        /// 根据id设置列值;
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line carries both the id and the requested changes, written before anything
            // is updated.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at zero and is replaced by the manager's count from SetProperty.
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                // No audit entry is written up front. It is added only after SetProperty succeeds,
                // so a failed update leaves only the exception log.
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // GetUpdateLog is called before SetProperty, so whatever it reads from the
                        // stored row is read before the row changes. The resulting text becomes
                        // the body of the audit entry.
                        string log = manager.GetUpdateLog(id, parameters);
                        // Updates the given columns on the row with this id; no transaction is
                        // opened around this single call.
                        result = manager.SetProperty(id, parameters);
                        // The audit entry pairs the id with the change description computed before
                        // the write.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty() 设置属性02;
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the where pair and the update list are rendered by ConvertUtil for the text
            // log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // The where pair is first resolved to a single Id through GetProperty, and
                        // the update is then keyed on that one Id. SetProperty03, by contrast,
                        // collects every matching Id.
                        string id = manager.GetProperty(whereParameter, POSInStockSheetDetailEntity.FieldId);
                        // Change text is built for that resolved Id before the update, as in
                        // SetProperty01.
                        string log = manager.GetUpdateLog(id, parameters);
                        result = manager.SetProperty(id, parameters);
                        // The audit text records the resolved Id, not the original where pair.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty() 设置属性03;
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Condition and update lists are both logged before the lookup.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // GetProperties returns the Id of each row matching whereParameters. An
                        // empty result skips the loop and the method returns 0.
                        string[] ids = manager.GetProperties(whereParameters, POSInStockSheetDetailEntity.FieldId);
                        // Each row is updated and audited separately and the per-row counts are
                        // summed; for example, three matching Ids each updating one row give 3.
                        // This method opens no transaction around the loop, unlike SetProperty04
                        // and 05.
                        foreach (string id in ids)
                        {
                            string log = manager.GetUpdateLog(id, parameters);
                            result += manager.SetProperty(id, parameters);
                            // One audit entry per Id, each carrying that row's own change text.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                        }
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty() 设置属性04;
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join over object[] calls ToString on each element, and null elements print as
            // empty text. A null values array throws here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        // The transaction covers the Id lookup and every update, so a failure
                        // part-way through rolls back the rows already updated in this call.
                        helperBusiness.BeginTransaction();
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Rows are selected where column name equals any of values. For example,
                        // name Code with values {"A","B"} gives the Ids of the rows coded A or B.
                        string[] ids = manager.GetProperties(name, values, POSInStockSheetDetailEntity.FieldId);
                        foreach (string id in ids)
                        {
                            // The single-pair overloads of GetUpdateLog and SetProperty are used
                            // because only one column is changed.
                            string log = manager.GetUpdateLog(id, parameter);
                            result += manager.SetProperty(id, parameter);
                            // Audit entries go through dbHelper, outside the business transaction,
                            // so they remain even if a later step rolls the updates back.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                        }
                        // Commit happens only after every Id has been updated and audited.
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Undoes every update made since BeginTransaction; the exception is then
                        // logged and rethrown.
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty() 设置属性05;
        /// <summary>
        /// 设置属性
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Logged with the same layout as SetProperty04, but the update side is a list of
            // pairs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        // The transaction spans the optional Id lookup and all updates.
                        helperBusiness.BeginTransaction();
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        string[] ids = null;
                        // When name lowercases to "id", values are used as the Ids themselves and
                        // no lookup query runs. For example, name "ID" with values {5, "7", null}
                        // gives ids {"5", "7", null}, and the null element is passed to the
                        // manager as null.
                        if (name.ToLower() == "id")
                            ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                        else
                            ids = manager.GetProperties(name, values, POSInStockSheetDetailEntity.FieldId);
                        // Each Id, whether given directly or looked up, is updated and audited
                        // within the one transaction; the returned count is the sum of the per-row
                        // results.
                        foreach (string id in ids)
                        {
                            string log = manager.GetUpdateLog(id, parameters);
                            result += manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                        }
                        // Commit follows the last update; any exception before this point leads to
                        // the rollback below.
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back every update made in this call before logging and rethrowing.
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties() 设置批量属性
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line first, so either one being null throws
            // ArgumentNullException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // The start entry is written before validation, so even a rejected call leaves a
                // start entry in the audit log.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // ids[i] is paired with updateValues[i], so both arrays must have the same
                        // length. For example, 3 ids with 2 values is rejected here, before any
                        // row is changed.
                        if (ids.Length != updateValues.Length)
                        {
                            // The exception is thrown inside the inner try, so after being logged
                            // here it also passes through the inner catch and the outer catch like
                            // any other failure.
                            Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        // The transaction starts only after validation and wraps all per-row
                        // updates.
                        helperBusiness.BeginTransaction();
                        // i indexes updateValues in step with the foreach over ids.
                        int i = 0;
                        foreach (string id in ids)
                        {
                            // For example, ids {"a","b"} with updateValues {"1","2"} and
                            // updateField F set F to "1" on row a and to "2" on row b, each
                            // through a single-pair update. The change text is taken before each
                            // write.
                            string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            // result accumulates the manager's per-row counts.
                            result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            i++;
                        }
                        // Commits all paired updates together; an exception in any of them rolls
                        // back the whole batch.
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode() 按编号设置批量属性
        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes, field and values are all joined into the log, so a null codes or updateValues
            // array throws here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // updateValues must hold at least as many entries as codes; surplus values
                        // are ignored. A shorter array raises IndexOutOfRangeException inside the
                        // loop, which rolls back the rows already set.
                        helperBusiness.BeginTransaction();
                        int i = 0;
                        foreach (string code in codes)
                        {
                            // Updates by matching the code column directly through the manager's
                            // condition-based SetProperty, with no Id lookup and no GetUpdateLog
                            // text.
                            result += manager.SetProperty(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                            // Without change text, the audit entry records the code, the field and
                            // the new value.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                            i++;
                        }
                        // All code-keyed updates become visible together on commit.
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties() 获取属性数组01
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is logged in "field in (values)" form; a null values array throws
            // here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // Audit entry written before the lookup.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Returns targetField from every row whose fieldName is one of values. For
                        // example, fieldName Code, values {"A"} and targetField Id give the Ids of
                        // the rows coded A.
                        result = manager.GetProperties(fieldName, values, targetField);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties() 获取属性数组02
        /// <summary>
        /// 获取属性数组
        /// </summary>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Condition pairs and target column are logged before any query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Like GetProperties01, but the condition is a list of pairs rather than
                        // one column matched against a value list.
                        result = manager.GetProperties(whereParameters, targetField);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add() 新增
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <returns>新数据主键</returns>
        public string Add(BaseUserInfo userInfo, POSInStockSheetDetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Stays empty unless AddEntity returns.
            string result = string.Empty;
            // statusCode starts empty, and statusMessage is assigned only after a successful add.
            // The compiler allows this because every failing path throws.
            statusCode = string.Empty;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // AddEntity's return is taken as the new row's key and returned to the
                        // caller; no transaction is opened for a single insert.
                        result = manager.AddEntity(entity);
                        // On success the status is OKAdd. Failures reach the caller as the
                        // rethrown exception, not through statusCode.
                        statusCode = StatusCode.OKAdd.ToString();
                        // GetStateMessage turns the status code's text into the message returned
                        // through statusMessage.
                        statusMessage = manager.GetStateMessage(statusCode);
                        // The audit entry is written after the insert so it can record the new
                        // key.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update() 更新
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity">实体 - POSInStockSheetDetailEntity</param>
        public int Update(BaseUserInfo userInfo, POSInStockSheetDetailEntity entity,out string statusCode,out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Holds the change description, built before the update.
            string upadteLog = string.Empty;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Built before UpdateEntity, so whatever it reads from the stored row is
                        // read before the row changes.
                        upadteLog = manager.GetUpdateLog(entity);
                        // result is the manager's count from UpdateEntity. A 0 is returned as is,
                        // and the status below is still OKUpdate.
                        result = manager.UpdateEntity(entity);

                        // The status is set without looking at result, so callers wanting to know
                        // whether a row changed should check the returned count.
                        statusCode = StatusCode.OKUpdate.ToString();
                        statusMessage = manager.GetStateMessage(statusCode);
                        // The audit text pairs the entity's Id with the change description taken
                        // before the update.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + upadteLog);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted() 设置删除标志clr
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // Unlike most writes, the audit entry is written before the manager call, so it
                // records the attempt even if marking fails.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Marks the row with this Id through the manager's SetDeleted and returns
                        // the manager's count; no transaction is opened.
                        result = manager.SetDeleted(id);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted() 设置删除标志 02
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated before any connection opens, so a null Value
            // throws NullReferenceException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            // 定义变量
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // Audit entry records the condition before marking, and builds the same text again
                // from the pair.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // The single pair is the whole condition, so it can mark any number of
                        // rows in one call.
                        result = manager.SetDeleted(parameter);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted() 设置删除标志 03
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered once for the text log and once more for the audit
            // entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            // 定义变量
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // The audit entry is written before marking, as in the other SetDeleted overloads.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // All pairs together form the condition, and no transaction is opened
                        // here.
                        result = manager.SetDeleted(parameters);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode() 按编号置删除标志
        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Calls the single-pair SetDeleted with the code column as key, so rows
                        // are marked by code without first resolving Ids.
                        result = manager.SetDeleted(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldCode, code));
                        // Unlike SetDeleted01 to 03, this audit entry is written only after the
                        // marking succeeds.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                    }
                    catch (Exception ex)
                    {
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd() 批量新增
        /// <summary>
        /// 批量新增数据,有错误回滚之前数据
        /// </summary>
        /// <returns>最后一个新数据的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, POSInStockSheetDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // With an empty entities array the loop never runs, so string.Empty is returned while
            // statusCode still becomes OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        // One transaction spans every insert; an exception on any entity rolls
                        // back the ones already added in this call.
                        helperBusiness.BeginTransaction();
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        foreach (POSInStockSheetDetailEntity entity in entities)
                        {
                            // Each new key overwrites the previous one, so only the last is
                            // returned. For example, three entities return the key of the third.
                            result = manager.AddEntity(entity);
                            // One audit entry per insert, written outside the business
                            // transaction, so entries stay even if the batch is rolled back.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                        }
                        // The status is set before CommitTransaction; if the commit itself throws,
                        // the exception still reaches the caller.
                        statusCode = StatusCode.OKAdd.ToString();
                        statusMessage = manager.GetStateMessage(statusCode);
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate() 批量更新
        /// <summary>
        /// 批量更新数据,有错误回滚之前数据
        /// </summary>
        /// <param name="entity">实体 - POSInStockSheetDetailEntity</param>
        public int BatchUpdate(BaseUserInfo userInfo, POSInStockSheetDetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            // Reused for each entity, so it only ever holds the description of the entity
            // currently being updated.
            string upadteLog = string.Empty;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        // A single transaction for the whole batch, so a failure on any entity
                        // undoes the earlier updates.
                        helperBusiness.BeginTransaction();
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        foreach (POSInStockSheetDetailEntity entity in entities)
                        {
                            // Change text is taken before each UpdateEntity, so it reads the row
                            // before it changes.
                            upadteLog = manager.GetUpdateLog(entity);
                            // Counts from each UpdateEntity are summed. For example, two entities
                            // each updating one row return 2.
                            result += manager.UpdateEntity(entity);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + upadteLog);
                        }
                        // Set once after the loop, whatever the summed count is.
                        statusCode = StatusCode.OKUpdate.ToString();
                        statusMessage = manager.GetStateMessage(statusCode);
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete() 批量置删除标志
        /// <summary>
        /// 批量置删除标志
        /// </summary>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws in string.Join here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                // The audit entry lists every id and is written before the transaction, so it
                // remains even if marking fails.
                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // The transaction wraps the single array-based SetDeleted call, so the ids
                        // are marked together or not at all.
                        helperBusiness.BeginTransaction();
                        // All ids are marked in one manager call rather than row by row.
                        result = manager.SetDeleted(ids);
                        helperBusiness.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleted() 按编号批量置删除标志
        /// <summary>
        /// 按编号批量置删除标志
        /// </summary>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null codes array throws in string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            string[] ids = null;
            IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType);
            try
            {
                dbHelper.Open(UserCenterDbConnection);
                using (IDbHelper helperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                {
                    try
                    {
                        helperBusiness.Open(BusinessDbConnection);
                        POSInStockSheetDetailManager manager = new POSInStockSheetDetailManager(helperBusiness, userInfo);
                        // Codes are resolved to Ids before the transaction opens, so the lookup is
                        // not part of it. For example, codes {"A","B"} give the Ids of the rows
                        // coded A or B.
                        ids = manager.GetProperties(POSInStockSheetDetailEntity.FieldCode, codes, POSInStockSheetDetailEntity.FieldId);
                        helperBusiness.BeginTransaction();
                        // The resolved Ids are marked in one call inside the transaction.
                        result = manager.SetDeleted(ids);
                        helperBusiness.CommitTransaction();
                        // The audit entry lists the resolved Ids rather than the codes, and is
                        // written after the commit.
                        BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    }
                    catch (Exception ex)
                    {
                        helperBusiness.RollbackTransaction();
                        BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                        throw ex;
                    }
                    finally
                    {
                        helperBusiness.Close();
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
            // Timing ends only on the success path, as in every method here.
            BaseBusinessLogic.EndDebug(System.Reflection.MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
