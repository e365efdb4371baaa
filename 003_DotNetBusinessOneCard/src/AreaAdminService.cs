/*
 * Serves the area-admin records kept in the business database, wrapping each data call with
 * timing, text logging, audit records and exception records. Every public method follows the same
 * path: StartDebug and a LogUtil line, then a user-center helper is opened, and inside it a
 * business helper on which an AreaAdminManager (or DbLogic, for paging) does the real read or
 * write. The user-center connection only carries BaseLogManager audit rows and
 * BaseExceptionManager records, and nested finally blocks close the business helper first and the
 * user-center helper last. The multi-row writers SetProperty 04 and 05 and the Batch and SetBatch
 * methods run their business work inside a transaction; reads, single-row writes and SetProperty
 * 03 do not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using System.Data.SqlClient;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务逻辑-地区管理，地区管理模块
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class AreaAdminService : MarshalByRefObject, IAreaAdminService, IAreaAdminServiceAuto{

        #region 属性
        /// <summary>
        /// 服务名
        /// </summary>
        string serviceName = "AreaAdmin";
        /// <summary>
        /// 保存用户账户信息的数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 保存业务数据的数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 关于多数据查询方法
        /// <summary>
        /// 取数据表01
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">值数组</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values){
            // StartDebug returns a start value that is handed back to EndDebug at the end; because
            // every catch rethrows, EndDebug is only reached when the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log comes before any database work, so a null values array fails here,
            // because string.Join throws ArgumentNullException, and a null userInfo fails on
            // RealName; neither database is opened in those cases.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // On every path that returns, this empty table is replaced by the manager's result, so
            // its only use is to give result a value before the try blocks.
            DataTable result = new DataTable(AreaAdminEntity.TableName); 
            // The user-center helper must be open before the business helper, because the audit
            // entry and every exception record in both catch blocks are written through it.
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query runs, so the call is
                    // recorded even when the query fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // Rows are filtered on fieldName matching one of values, and the order
                            // is fixed to the entity's sort-code field; callers cannot choose a
                            // sort here, unlike the other two GetDataTable overloads.
                            result = manager.GetDataTable(fieldName, values, AreaAdminEntity.FieldSortCode);
                            // The name is set again after the manager returns, so callers always
                            // get the entity's table name whatever the query produced; a DataTable
                            // with no name also cannot be serialized.
                            result.TableName = AreaAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A failure inside the business block is logged here and rethrown; the
                            // outer catch then receives the same exception and logs it a second
                            // time before passing it to the caller.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Receives failures from opening the user-center connection, from the audit
                    // write, from opening the business helper, and every exception rethrown by the
                    // inner catch.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Only successful calls reach the end-of-debug timing; exceptions leave the method
            // from the catch blocks above.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 取数据表02
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="selectField">取数据列字段</param>
        /// <param name="whereSql">条件语句string</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null){
            // Same open-log-query-close path as the first overload, but the caller supplies the
            // column list, a condition string and an optional sort.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code field; for example, sort = ""
            // becomes AreaAdminEntity.FieldSortCode. The log line above was already written, so it
            // shows the caller's original value.
            if (string.IsNullOrEmpty(sort))
            {sort = AreaAdminEntity.FieldSortCode;}
            DataTable result = new DataTable(AreaAdminEntity.TableName); 
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry comes before the query, so requests that then fail are still
                    // recorded against the user.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // selectField and whereSql reach the manager unchanged, null included;
                            // the condition is a single string here, while the third overload
                            // takes key/value pairs.
                            result = manager.GetDataTable(selectField, whereSql, sort);
                            result.TableName = AreaAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged once here and once more by the outer catch after the rethrow.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Skipped on any exception, as in every method of this class.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        ///  取数据表03
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="parameters"></param>
        /// <param name="selectField">取数据列字段</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null){
            // Filters on a list of field/value pairs instead of a condition string; sort gets the
            // same sort-code default as the second overload.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the pair list into text for the log only; the
            // list itself goes to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // The default applies to both null and "", so callers cannot request the manager's own
            // default order through this method.
            if (string.IsNullOrEmpty(sort))
            {sort = AreaAdminEntity.FieldSortCode;}
            DataTable result = new DataTable(AreaAdminEntity.TableName); 
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit before the business query, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The argument order differs from this method's signature: the manager
                            // takes selectField first, then the pair list, then sort.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            // The entity's table name is set again so every GetDataTable overload
                            // returns a table with the same name.
                            result.TableName = AreaAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Not reached when the manager or either connection throws.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 关于分页查询方法

        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="recordCount">出参：总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">取列字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组字段</param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount
            , string sort, int pageIndex, int pageSize
            , string selectField = null, string whereSql = null, string group = null){
            // Unlike the second and third GetDataTable overloads, no default is applied to sort,
            // so a null or empty sort reaches DbLogic as given. pageIndex and pageSize are passed
            // on without any check here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
             
            DataTable result = new DataTable(AreaAdminEntity.TableName); 
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the page query, so the request is logged
                    // even if paging fails.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // Paging goes to DbLogic directly instead of through AreaAdminManager,
                            // with the table name and Id field given explicitly. recordCount is
                            // assigned only by this call; every path that skips it ends in a
                            // throw, which is why the out parameter is always set when the method
                            // returns.
                            result = DbLogic.GetDataTableByPage(businessDb, out recordCount, AreaAdminEntity.TableName, AreaAdminEntity.FieldId , sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The table name is set again so paged results match the naming of the
                            // unpaged GetDataTable results.
                            result.TableName = AreaAdminEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logged here, rethrown, then logged again by the outer catch.
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only after a successful page read.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region 取实体方法
        /// <summary>
        /// 按Id取实体
        /// </summary>
        /// <param name="id">Id的值</param>
        /// <param name="userInfo">Creator</param>
        /// <returns></returns>
        public AreaAdminEntity GetEntity(BaseUserInfo userInfo, string id){
            // Reads one entity by its Id through the manager; there is no transaction because only
            // a single read is made.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            
            // The initial null is always overwritten when the call succeeds, so what a missing Id
            // returns is whatever manager.GetEntity gives back for it.
            AreaAdminEntity result = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit row is written before the lookup, so failed lookups are also
                    // recorded.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The id string is passed as given; nothing here checks it for null or
                            // empty before the lookup.
                            result = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Catches connection and audit failures as well as the exception rethrown from
                    // the inner block.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing, as elsewhere.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按Code取实体
        /// </summary>
        /// <param name="code">Code的值</param>
        /// <param name="userInfo">Creator</param>
        /// <returns></returns>
        public AreaAdminEntity GetEntityByCode(BaseUserInfo userInfo, string code){
            // Same shape as GetEntity, but the manager searches on the code column instead of the
            // Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            
            // Overwritten on success by the manager's result; on failure the method throws instead
            // of returning this null.
            AreaAdminEntity result = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit first, then the business read.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // If several rows shared a code, which one comes back is up to
                            // manager.GetEntityByCode; this method adds no uniqueness check.
                            result = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Skipped when the lookup throws.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 取属性方法

        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="code">code</param>
        /// <param name="userInfo">Creator</param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code) {
            // Maps a code to an Id by reading a single column through the manager's generic
            // GetProperty instead of loading a whole entity.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            
            // Left unassigned until the manager call; the compiler accepts this because every path
            // that does not assign it throws.
            string result; 
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit label is written as given, before the lookup runs.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The condition is a single pair, code column equal to code, and the
                            // Id column is the one read back; GetNameByCode and GetNameById use
                            // the same call with different fields.
                            result = manager.GetProperty(new KeyValuePair<string, object>(AreaAdminEntity.FieldCode, code), AreaAdminEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure again after the inner catch has already logged and rethrown
                    // it.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按编号取name
        /// </summary>
        /// <param name="code">code</param>
        /// <param name="userInfo">Creator</param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code) {
            // Same single-column lookup as GetIdByCode, with the name column read back instead of
            // the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            
            // Assigned only by the manager call, so a returned value always comes from
            // GetProperty.
            string result; 
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit before the read, so failed reads are recorded too.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The condition is the code column and the target is the name column;
                            // for example, with code "A1" the manager is asked for the name where
                            // code = "A1".
                            result = manager.GetProperty(new KeyValuePair<string, object>(AreaAdminEntity.FieldCode, code), AreaAdminEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // End timing runs only when no exception escaped.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按Id取name
        /// </summary>
        /// <param name="Id">Id</param>
        /// <param name="userInfo">Creator</param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id) {
            // Reads the name column for one Id; the parameter is named Id with a capital letter,
            // unlike the id parameters of the other methods.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            
            // Definitely assigned only through the manager call; every other path throws.
            string result; 
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is added before the business connection is opened.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The condition pair is the Id column with the given value, and the
                            // name column is the value returned.
                            result = manager.GetProperty(new KeyValuePair<string, object>(AreaAdminEntity.FieldId, Id), AreaAdminEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Skipped if anything above threw.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 取指定数据列
        /// </summary>
        /// <param name="id">Id的值</param>
        /// <param name="targetField">取值数据列字段</param>
        /// <param name="userInfo">Creator</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField){
            // The general form of the single-column readers: the caller names any column and the
            // condition is always the Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            // Starts as null but is overwritten on every successful path, so null is only returned
            // if the manager itself returns it.
            string result = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit before the read, as for every read method.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // targetField goes to the manager as given, so the caller decides
                            // which column's value comes back as a string.
                            result = manager.GetProperty(new KeyValuePair<string, object>(AreaAdminEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Not reached after an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件取指定数据列
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">取值数据列字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField){
            // Like the Id-based GetProperty, but the caller supplies the condition column and
            // value as one pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when Value is null, so a
            // null condition value fails at this log line, before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit entry is written before the business helper is created.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The pair and the target column go to the manager unchanged.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件取指定数据列
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">取值数据列字段</param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField){
            // The multi-condition form of GetProperty: all pairs in the list go to the manager
            // together and one value comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The list is formatted only for the log; the same list object is then passed to the
            // manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            
            string result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit before the read.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // Returns a single string even when several pairs are given; to get a
                            // value for every matching row, use GetProperties.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only when no exception propagated.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 设置数据列的值
        /// </summary>
        /// <param name="id">条件的值</param>
        /// <param name="userInfo">Creator</param>
        /// <param name="parameters">更新数据Dictionary key=字段 values=字段值 </param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters){
            // Write path for one row by Id. No audit entry is written up front; the audit row is
            // added only after the update succeeds and carries the change description.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            
            // Stays 0 only if the method throws; otherwise it is replaced by the manager's return
            // value.
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // GetUpdateLog is called before SetProperty, so anything it reads from
                            // the database reflects the row as it was before this update; moving
                            // it after the write would change what the audit text is built from.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // The update runs without a transaction because it is a single call
                            // for a single Id.
                            result = manager.SetProperty(id, parameters);
                            // The audit row is written after the update, so a failed update leaves
                            // only exception records and no audit row.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Logs again whatever the inner catch rethrew, and also failures to open
                    // either connection.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;

                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件设置数据列值
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新数据Dictionary key=字段 values=字段值 </param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters){
            // Resolves one Id from a single condition pair and then updates that Id, the same way
            // the Id-based overload does.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the update list are formatted for the log before any database
            // work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // Only the single Id that GetProperty returns is updated; if the
                            // condition matches several rows, the others are untouched. The
                            // list-condition overload uses GetProperties and updates every match
                            // instead.
                            string id = manager.GetProperty(whereParameter, AreaAdminEntity.FieldId);
                            // The change description is built before the write, as in the Id-based
                            // overload.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // Uses the resolved id; nothing here checks whether the lookup found a
                            // row before the update is attempted.
                            result = manager.SetProperty(id, parameters);
                            // The audit row names the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Receives the rethrown inner failure as well as connection failures.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件设置数据列值
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新数据Dictionary key=字段 values=字段值 </param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters){
            // Updates every row that matches a list of conditions, one Id at a time, without a
            // transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            
            // Accumulates the per-Id return values; for example, if the lookup yields two Ids and
            // each SetProperty call returns 1, the method returns 2.
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // All matching Ids are read first, before any update, so the set of
                            // rows to change is fixed before the loop starts changing them.
                            string[] ids = manager.GetProperties(whereParameters, AreaAdminEntity.FieldId);
                            // An empty Id array skips the loop, writes no audit rows and leaves
                            // result at 0.
                            foreach (string id in ids)
                            {
                                // Each Id gets its own change description, built before that Id's
                                // update.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // No transaction is begun in this overload, so an exception
                                // partway through stops the loop with the earlier Ids already
                                // handed to SetProperty.
                                result += manager.SetProperty(id, parameters);
                                // One audit row per updated Id, added right after that Id's update
                                // succeeds.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Same double logging of rethrown failures as the other methods.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only when every Id was processed without an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件设置数据列值
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="name"></param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">更新数据Dictionary key=字段 values=字段值 </param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter){
            // Updates every row whose name column holds one of values, setting a single
            // field/value pair, inside one business transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join on a null values array throws here, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            
            // Sum of the per-Id update results, as in the list-condition overload.
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction is begun before the Id lookup, so both the lookup
                            // and all updates run inside it.
                            businessDb.BeginTransaction();
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // Finds every row whose name column is in values and reads back their
                            // Ids.
                            string[] ids = manager.GetProperties(name, values, AreaAdminEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the single-pair form of GetUpdateLog that matches the
                                // single-pair update below.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                // Each update adds its count to result; the total is only returned
                                // if the commit below succeeds.
                                result += manager.SetProperty(id, parameter);
                                // These audit rows go through userCenterDB, so the transaction on
                                // businessDb does not cover them and a later rollback leaves them
                                // in place.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit comes after every Id has been updated, so all the updates
                            // succeed together or are rolled back together.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the loop undoes the business changes made so far
                            // before the exception is logged and rethrown.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件设置数据列值String name, string values,
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="name"></param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">更新数据Dictionary key=字段 values=字段值 </param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty 04 but with a list of updates, and with a shortcut when the
            // condition column is the Id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join fails on a null values array before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            // Sum of the per-Id update results.
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction covers the optional lookup and every update.
                            businessDb.BeginTransaction();
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            string[] ids = null;
                            // The comparison ignores case, so "Id", "ID" and "id" all skip the
                            // lookup; a null name throws NullReferenceException here, inside the
                            // try, so the transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // For any other column, the matching rows' Ids are read through
                                // the manager, as in SetProperty 04.
                                ids = manager.GetProperties(name, values, AreaAdminEntity.FieldId);
                            }
                            else
                            {
                                // The given values are used directly as Ids, with null elements
                                // kept as null Ids; for example, {5, "a", null} becomes {"5", "a",
                                // null}. No check is made that these Ids exist.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            // With the Id shortcut there is one iteration per element of values,
                            // duplicates included.
                            foreach (string id in ids)
                            {
                                // The change description is built before the update for each Id.
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                // Per-Id audit rows are written through the user-center connection
                                // and are not undone by a rollback on businessDb.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits only after every Id's update has succeeded.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the business changes made so far, then logs and rethrows.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only after a successful commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 通过ID批量设置设置对应的数据
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="ids">键值</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues){
            // Gives each Id its own new value for one column, pairing the two arrays by position
            // inside one transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log, so a null ids or updateValues array throws here
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // A start audit row is written before the arrays are checked or any update is
                    // made, so it is present even for calls that fail.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The arrays must be the same length; for example, ids {"a","b"} with
                            // updateValues {"x"} is refused. The exception is thrown inside the
                            // try, so it goes through the same catch blocks as any other failure.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                                throw ex;
                            }
                            // The transaction begins only after the length check has passed.
                            businessDb.BeginTransaction(); 
                            // The index pairs ids[k] with updateValues[k]; for ids {"a","b"} and
                            // values {"x","y"}, a gets x and b gets y.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The change description for each Id is built from the single pair
                                // before that Id is updated.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Each result is added to the total, which the method returns only
                                // if the commit succeeds.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // One audit row per Id, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                i++;
                            }
                            // All updates commit together.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // A failure in the loop rolls back every update made earlier in it.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按编号批量设置对应的属性
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">更新的字段</param>
        /// <param name="updateValues">更新的值</param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Like SetBatchProperties but keyed on the code column, and the manager resolves each
            // code itself instead of this method looking up Ids first.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Null codes or updateValues arrays fail in string.Join here, before any database
            // work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
             
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // Unlike SetBatchProperties, there is no length check: if updateValues
                            // is shorter than codes, indexing throws IndexOutOfRangeException
                            // inside the loop and the transaction is rolled back; extra values are
                            // ignored.
                            businessDb.BeginTransaction();
                            // Pairs codes[k] with updateValues[k] by position.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The manager overload takes the code condition and the update as
                                // two pairs; no GetUpdateLog call is made, so the audit text below
                                // holds only the code, the field and the new value.
                                result += manager.SetProperty(new KeyValuePair<string, object>(AreaAdminEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Audit rows are written per code, through the user-center
                                // connection, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Commits only after every code has been processed.
                            businessDb.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code's update made so far, then logs and rethrows.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only after a successful commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 取指定数据列数组01
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">取值数据字段</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField){
            // Returns the targetField values of every row whose fieldName column is one of values.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws on a null values array, so that case fails here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            
            // Assigned only by the manager call; other paths throw.
            string[] result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit before the read.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The arguments are passed unchanged; the result holds one string per
                            // row the manager returns.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 取指定数据列值数组02
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">取值数据字段</param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField){
            // The multi-condition counterpart: all pairs filter together and one value per
            // matching row comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The pair list is formatted only for the log line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            
            // Definitely assigned through the manager call on every path that returns.
            string[] result;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // Audit before the read.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // This is the same manager call SetProperty 03 uses to find the Ids it
                            // updates.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Skipped on exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region 增、删、改方法
        /// <summary>
        /// 新增实体01
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns>新增的Id</returns>
        public string Add(BaseUserInfo userInfo, AreaAdminEntity entity, out string statusCode, out string statusMessage){
            // Inserts one entity without a transaction and returns the new Id reported by the
            // manager, together with a status code and a message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            
            // Replaced by the manager's returned Id on success; the method throws rather than
            // return this empty string.
            string result = string.Empty;
            // statusMessage is not given a value up front; it is assigned only inside the try, and
            // every path that returns passes through that assignment.
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The returned string is the new row's Id, and it is used below for
                            // the audit text.
                            result = manager.AddEntity(entity);
                            // The status text comes from StatusCode.OKAdd, and GetStateMessage
                            // turns it into the message returned to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row is written only after the insert succeeds and includes
                            // the new Id; a failed insert leaves only exception records.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Catches connection failures and the rethrown inner exception.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 更新实体01
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, AreaAdminEntity entity, out string statusCode, out string statusMessage){
            // Updates one entity, returns the manager's update result and sets an update status
            // code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the using blocks but only filled inside the business block.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The change description is built before UpdateEntity, so anything it
                            // reads from the database reflects the row before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            // A single update, with no transaction.
                            result = manager.UpdateEntity(entity);
                            // The status comes from StatusCode.OKUpdate and is mapped to a message
                            // by the manager.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The audit row names the entity's Id and the change description, and
                            // is written only after the update succeeds.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    // Outer logging of the same failure, then rethrow.
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按Id置删除标志
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="id">Id值</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id){
            // Sets the delete flag on one row by Id; the row itself is handed to the manager's
            // SetDeleted rather than removed here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit row is written before the change, so the request is recorded even
                    // if the delete then fails; SetDeletedByCode writes its audit row only after
                    // success.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // A single call with no transaction.
                            result = manager.SetDeleted(id); 
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Skipped on exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件置删除标志
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="parameter">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter){
            // Sets the delete flag on rows matching one field/value pair.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws for a null Value, here and again in the audit
            // text, before the business connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit row records the condition before the change is made.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The single condition is wrapped in a one-element array for the
                            // manager's array-taking SetDeleted.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按条件置删除标志
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="parameters">条件</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters){
            // Sets the delete flag on rows matching a list of conditions, with no transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit row is written before the change and holds the formatted
                    // conditions.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The list goes straight to the manager; how several pairs are
                            // combined is decided there.
                            result = manager.SetDeleted(parameters);
                            }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Reached only on success.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="code">code</param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code) {
            // Sets the delete flag by code, with the audit row written after the change instead of
            // before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The code condition is wrapped in a one-element pair array, the same
                            // form SetDeleted with a single pair uses.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(AreaAdminEntity.FieldCode, code) });
                            // Written only after the manager call returns, so a failed delete
                            // leaves no audit row.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 批量更新到数据库01
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, AreaAdminEntity[] entities, out string statusCode, out string statusMessage) {
            // Inserts every entity in one business transaction and returns only the Id of the last
            // one inserted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            
            // Stays empty when entities is empty, in which case the status is still set to OKAdd
            // and the transaction is committed with no inserts.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction covers every insert in the loop.
                            businessDb.BeginTransaction();
                            {
                                // The inner braces only limit the scope of manager; they do not
                                // change the flow.
                                AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                                foreach (AreaAdminEntity entity in entities)
                                {
                                    // Each insert overwrites result; with three entities the
                                    // method returns only the third new Id, and the earlier Ids
                                    // appear only in the audit rows.
                                    result = manager.AddEntity(entity);//得到的只是一个  Id
                                    // Per-entity audit rows go through userCenterDB and are not
                                    // undone if the business transaction rolls back.
                                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                                }
                                // The status is set before the commit, but it is only returned if
                                // the commit below succeeds.
                                statusCode = StatusCode.OKAdd.ToString();
                                statusMessage = manager.GetStateMessage(statusCode);
                                // Commits all inserts together.
                                businessDb.CommitTransaction();
                            }

                        }
                        catch (Exception ex)
                        {
                            // A failed insert rolls back the earlier inserts, then the exception
                            // is logged and rethrown.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 批量更新到数据库 
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态</param>
        /// <param name="statusMessage">提示消息</param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, AreaAdminEntity[] entities, out string statusCode, out string statusMessage) {
            // Updates every entity in one transaction and returns the sum of the per-entity update
            // results.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            
            // Sum of UpdateEntity results; for example, two entities each reporting 1 give 2.
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction is begun before the manager is created and covers
                            // every update.
                            businessDb.BeginTransaction();
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            foreach (AreaAdminEntity entity in entities)
                            {
                                // Each entity's change description is built before its update.
                                string updateLog = manager.GetUpdateLog(entity);
                                // Results are added up, not overwritten, unlike the Id returned by
                                // BatchAdd.
                                result += manager.UpdateEntity(entity);
                                // One audit row per entity, outside the business transaction.
                                BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，"+updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits after the status has been set and all updates have
                            // succeeded.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure undoes all updates made so far.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime); 
            return result;
        }
        /// <summary>
        /// 批量删除到数据库 
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="ids">ids数组</param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) {
            // Sets the delete flag on all the given Ids in one manager call inside a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws on a null ids array, before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："+string.Join(",",ids));
            
            int result = 0;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    // The audit row lists the Ids before the business work, so it remains even
                    // when the delete fails or is rolled back.
                    BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The transaction wraps a single manager call, so the manager's
                            // deletes for all Ids commit or roll back together.
                            businessDb.BeginTransaction();
                            // The whole Id array goes to the manager at once; an empty array is
                            // passed through as is.
                            result = manager.SetDeleted(ids);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }

            }
            // Reached only after a successful commit.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        /// <summary>
        /// 按编号批量置删除状态 
        /// </summary>
        /// <param name="userInfo">Creator</param>
        /// <param name="codes">编号数组</param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) {
            // Turns codes into Ids, then sets the delete flag on those Ids in a transaction.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join fails on a null codes array before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            
            int result = 0;
            // Declared outside the using blocks, but filled and used only inside the business
            // block.
            string[] ids = null;
            using (IDbHelper userCenterDB = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDB.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            AreaAdminManager manager = new AreaAdminManager(businessDb, userInfo);
                            // The lookup of Ids by code runs before BeginTransaction, so it is not
                            // part of the transaction that covers the delete.
                            ids = manager.GetProperties(AreaAdminEntity.FieldCode, codes, AreaAdminEntity.FieldId);
                            // The transaction covers only the delete call.
                            businessDb.BeginTransaction();
                            // Deletes by the resolved Ids; codes that matched no row add no Id to
                            // the array.
                            result = manager.SetDeleted(ids);
                            businessDb.CommitTransaction();
                            // The audit row is written after the commit and lists the resolved
                            // Ids, not the codes; it is not written if any step before it fails.
                            BaseLogManager.Instance.Add(userCenterDB, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                            throw ex;
                        }
                        finally
                        { businessDb.Close(); }
                    }
                }
                catch (Exception ex)
                {
                    BaseExceptionManager.LogException(userCenterDB, userInfo, ex);
                    throw ex;
                }
                finally
                { userCenterDB.Close(); }
            }
            // Success-only timing.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
