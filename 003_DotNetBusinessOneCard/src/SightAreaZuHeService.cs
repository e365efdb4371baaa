/*
 * Serves one business table and its detail table to remote callers. It reads tables, pages,
 * entities and single columns, updates columns, adds and updates entities, and sets deletion
 * state. Each public method opens a user-center connection for the operation and exception logs,
 * then a business connection where a sightareaZuHeManager, or for master–detail methods a
 * sightareadetailManager, does the work. Both connections are created per call and closed in
 * finally blocks, so the instance keeps only the service name and two connection strings between
 * calls. Batch and master–detail writes run inside a business transaction, while single-row calls
 * do not.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Data.SqlClient;
using Newtonsoft.Json;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 组合景区服务
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class sightareaZuHeService : MarshalByRefObject, IsightareaZuHeService,IsightareaZuHeServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "sightareaZuHe";

        /// <summary>
        /// 权限中心库连接字符串
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务库连接字符串
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 取数据表

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 按多值取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段对应的多个值</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Starts the timing for this call. The returned value is passed back to EndDebug at
            // the end, and that line is only reached when nothing is thrown.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log line is built before any connection opens. A null values array makes
            // string.Join throw here, and then no database is touched. Example: fieldName "Code"
            // with values {"A1","B2"} logs "Code in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");

            // Starts as an empty table named after the entity, so the variable is assigned on
            // every path. The manager's table replaces it when the query succeeds.
            DataTable result = new DataTable(sightareaZuHeEntity.TableName);
            // This outer connection goes to the user-center database. Here it only receives the
            // operation log and the exception log, while the rows themselves come from the
            // business connection opened inside it.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The operation log entry is written before the query runs, so a read that
                    // fails afterwards still leaves this entry as well as the exception log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business connection is nested inside the user-center one. If the
                    // business work fails, dbHelper is still open and the catch can log through
                    // it.
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // The manager is bound to this call's business connection and caller.
                            // It is discarded when the method returns, so nothing carries over to
                            // the next call.
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Asks for the rows whose fieldName equals any entry of values,
                            // ordered by the entity's sort-code field. The caller cannot choose
                            // the order in this overload.
                            result = manager.GetDataTable(fieldName, values, sightareaZuHeEntity.FieldSortCode);
                            // The table is renamed after the manager returns, so callers always
                            // receive the entity's table name whatever name the manager gave it.
                            result.TableName = sightareaZuHeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Logs the failure against the user-center connection, which is still
                            // open here, and then rethrows it so the outer try sees it too.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure, so the business connection is closed
                            // before control returns to the outer block and its own finally.
                            dbHelperBis.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from opening dbHelper, from the operation log and from
                    // anything rethrown by the inner block, and logs them before rethrowing to the
                    // caller.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The user-center connection is closed last, after the business connection,
                    // because the inner catch may still need it for logging.
                    dbHelper.Close();
                }
            }
            // Skipped when an exception propagates; only successful calls reach the closing debug
            // step and the return.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField, string whereSql, string sort)
        /// <summary>
        /// 按条件取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件（注意：不带Where）</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns> 
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort may all be null because of their defaults. Null text
            // joins into the log line as empty text, so the log shows the defaults as blanks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the sort-code field, so the result always has
            // some ordering. Example: sort "" becomes sightareaZuHeEntity.FieldSortCode before it
            // reaches the manager.
            if (string.IsNullOrEmpty(sort)) { sort = sightareaZuHeEntity.FieldSortCode; }

            DataTable result = new DataTable(sightareaZuHeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        { 
                        dbHelperBis.Open(this.BusinessDbConnection); 
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // whereSql is a bare condition without the WHERE keyword. It is passed to
                        // the manager as text, together with the selected fields and the resolved
                        // sort.
                        result = manager.GetDataTable(selectField, whereSql, sort);
                        result.TableName = sightareaZuHeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 按参数表取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数表，key字段为字段名，value为字段值</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns> 
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString turns the key-value list into text for the log only.
            // The list itself reaches the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Same default as the where-text overload: an empty sort becomes the sort-code field,
            // so both overloads return rows in the same order when no sort is given.
            if (string.IsNullOrEmpty(sort)) { sort = sightareaZuHeEntity.FieldSortCode; }

            DataTable result = new DataTable(sightareaZuHeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // The manager takes the arguments in the order selectField,
                            // parameters, sort, which differs from this service method's own
                            // order. Each key is a field name and each value is the value to
                            // match.
                            result = manager.GetDataTable(selectField, parameters, sort);
                            result.TableName = sightareaZuHeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 分页取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="recordCount">输出，记录总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">返回字段</param>
        /// <param name="whereSql">条件（注意：不带Where）</param>
        /// <returns>DataTable</returns> 
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize,
            string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line records the page index but not pageSize or group. A page-size problem
            // therefore has to be traced from the call itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT："
                + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            // Unlike the other table readers, this one does not default sort. The caller's value
            // goes through as given, even when it is null.
            DataTable result = new DataTable(sightareaZuHeEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // Paging is handled by DbLogic rather than the manager. It is given
                            // the table name and the Id field explicitly, and it fills recordCount
                            // with the total number of matching records, not only the rows on this
                            // page.
                            result = DbLogic.GetDataTableByPage(dbHelperBis, out recordCount,
                                sightareaZuHeEntity.TableName, sightareaZuHeEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The returned page is renamed to the entity table name, matching what
                            // the non-paged readers return.
                            result.TableName = sightareaZuHeEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #endregion

        #region 取实体

        #region public sightareaZuHeEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 按Id取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">记录Id</param>
        /// <returns>实体</returns> 
        public sightareaZuHeEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is logged as text before any lookup, so the log shows exactly what the caller
            // asked for.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // The local variable has the same name as the entity type. It starts null and is
            // overwritten by the manager's result, which is returned as is.
            sightareaZuHeEntity sightareaZuHeEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                        dbHelperBis.Open(this.BusinessDbConnection); 
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // The lookup is by id only. The caller gets back whatever entity the
                        // manager builds for that key.
                        sightareaZuHeEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return sightareaZuHeEntity;
        }
        #endregion

        #region public sightareaZuHeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>   
        public sightareaZuHeEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Note the log labels: the text log uses the method name, while the operation log
            // below uses a Chinese label. Searching the two logs needs both forms.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            sightareaZuHeEntity sightareaZuHeEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                        dbHelperBis.Open(this.BusinessDbConnection);  
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // Lookup is by the code column rather than Id. If a code can appear on
                        // more than one row, which row the manager returns is decided inside the
                        // manager.
                        sightareaZuHeEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return sightareaZuHeEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns> 
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged before the lookup; the Id found is not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code："
              + code + "，获取 Id");

            // Left unassigned at first. The compiler accepts the return because the only path to
            // it runs through the manager call, and every failure throws instead.
            string Id;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The operation-log label here speaks of getting a code by Id, while the
                    // method actually looks up the Id by code. The label only affects what appears
                    // in the log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // A one-pair condition on the Code field, asking for the Id column of
                            // the matching row. Example: code "ZH01" returns the Id of the row
                            // whose Code is "ZH01", as a string.
                            Id = manager.GetProperty(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldCode, code), sightareaZuHeEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return Id;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns> 
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code："
              + code + "，获取 Name");

            string Name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection); 
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // Same pattern as GetIdByCode but with the Name column as the target.
                        // Example: the row with Code "ZH01" gives back its Name value.
                        Name = manager.GetProperty(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldCode, code), sightareaZuHeEntity.FieldName);

                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return Name;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id)
        /// <summary>
        /// 按Id取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">唯一标识</param>
        /// <returns>名称</returns> 
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Note the parameter here is named Id with a capital letter. It is concatenated into
            // the log unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id："
               + Id + "，获取 Name");

            string Name;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                        dbHelperBis.Open(this.BusinessDbConnection); 
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // The condition uses the Id field as its key, so this is the same query
                        // shape as GetProperty with id and the Name field as the target.
                        Name = manager.GetProperty(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldId, Id), sightareaZuHeEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return Name;
        }
        #endregion

        #endregion

        #region 属性

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 根据Id获取值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns> 
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is logged alongside the id, so the log shows which column was read.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ："
              + id + " ，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // The id is wrapped into a single Id=id condition. This makes the
                            // overload equivalent to the KeyValuePair overload called with key
                            // FieldId.
                            result = manager.GetProperty(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        /// <summary>
        /// 根据参数获取值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns> 
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must not be null. ToString on it in this log line would throw a
            // NullReferenceException before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件："
              + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Returns a single column value as a string for the row matched by
                            // parameter. The key is a field name and the value is the value to
                            // compare with.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 根据参数组获取值
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">参数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns> 
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log. The matched values themselves are
            // not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件："
              + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);

                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Passes the condition list straight to the manager, and the manager
                            // alone decides how the pairs are combined.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据Id更新多个字段
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">更新的数据组</param>
        /// <returns>所影响的记录数</returns> 
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested field changes are written to the text log before the
            // update runs, so the log shows the intended change even when the update fails.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:"
              + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no operation log is written at open. The single
                    // entry for this call comes after the update and includes the change
                    // description.
                    dbHelper.Open(this.UserCenterDbConnection);
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);

                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // The update log is built before SetProperty runs, while the row still
                            // holds its old values. Moving it after the update would describe the
                            // row after the change instead.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            // There is no transaction here. The manager's update stands on its
                            // own, and result is the count the manager reports.
                            result = manager.SetProperty(id, parameters);
                            // Written only after a successful update. A failed update leaves only
                            // the exception log on the user-center side.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件更新多个字段
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新的数据组</param>
        /// <returns>所影响的记录数</returns> 
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is used on both the single condition and the list, so
            // both appear as text in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件："
              + "（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：" + "（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);

                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Resolves a single Id from whereParameter, and only that row is
                            // updated. Rows that also match the condition but are not the one
                            // GetProperty returns keep their values.
                            string id = manager.GetProperty(whereParameter, sightareaZuHeEntity.FieldId);
                            // The update log and the update both use the resolved id, so the log
                            // entry always names the row that was actually changed.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 根据条件组更新多个字段
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">条件组</param>
        /// <param name="parameters">更新的数据组</param>
        /// <returns>所影响的记录数</returns> 
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Note the opening bracket pattern of this log line differs from SetProperty02's. It
            // is text only and does not affect behavior.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（："
              + ConvertUtil.ParametersToString(whereParameters) + "），更新：" + "（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    // No transaction is begun on the business connection here. If the update of a
                    // later id throws, the updates already applied to earlier ids remain.
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
  
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Unlike SetProperty02, every Id matching the whole condition list is
                            // collected. Each one is updated separately.
                            string[] ids = manager.GetProperties(whereParameters, sightareaZuHeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Counts are summed across ids. Example: three matching ids whose
                                // updates each report 1 give a result of 3; no match gives 0.
                                result += manager.SetProperty(id, parameters);
                                // One log entry is written per id, each with its own update
                                // description taken before that row changed.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            } 
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按条件更新单一字段
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段对应的多个值</param>
        /// <param name="parameter">条件</param>
        /// <returns>所影响的记录数</returns> 
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined for the log, so a null array throws here before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // The transaction starts before the Id lookup, so the lookup and every
                            // update share the same business transaction.
                            dbHelperBis.BeginTransaction();

                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Collects the Id of every row whose name field equals one of values.
                            // These ids drive the loop below.
                            string[] ids = manager.GetProperties(name, values, sightareaZuHeEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The update log and the update use a single field pair, so each
                                // row gets the same one field changed.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // The log rows go through dbHelper, which never begins a
                                // transaction. The rollback below covers only dbHelperBis, so log
                                // entries from earlier iterations stay even when the batch is
                                // rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }

                            // Commits only after every id has been updated, so the rows change
                            // together or not at all on the business database.
                            dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every update made in this call before the failure is logged
                            // and rethrown.
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件更新多个字段
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段对应的多个值</param>
        /// <param name="parameters">更新的数据组</param>
        /// <returns>所影响的记录数</returns> 
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（"
                + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // The transaction covers both the optional Id lookup and all the
                            // updates below.
                            dbHelperBis.BeginTransaction();
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            string[] ids = null;
                            // The name is compared with "id" case-insensitively. When it matches,
                            // the values are already ids and no lookup runs. Example: name "ID"
                            // with values {12, "15"} uses ids {"12","15"} directly.
                            if (name.ToLower() != "id")
                            {
                                ids = manager.GetProperties(name, values, sightareaZuHeEntity.FieldId);
                            }
                            else
                            {
                                // Each value becomes its string form, and null values stay null. A
                                // null id still goes through GetUpdateLog and SetProperty like any
                                // other.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // The count is summed over ids, and each id gets the whole
                                // parameter list applied.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits all updates at once. Any exception in the loop sends control
                            // to the rollback instead.
                            dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region 批量方式设置属性
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">批量的Id列表</param>
        /// <param name="updateField">批量修改的字段名</param>
        /// <param name="updateValues">批量修改的字段值</param>
        /// <returns>所影响的记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the text log, so a null ids or updateValues array throws
            // here before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： "
                + "条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // A start entry is logged before any update is attempted. Each successful row
                    // then gets its own entry in the loop below.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                        dbHelperBis.Open(this.BusinessDbConnection); 
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // ids and updateValues are paired by position, so they must have the same
                        // length. A mismatch is logged and thrown before the transaction begins,
                        // and no row is changed.
                        if (ids.Length != updateValues.Length)
                        {
                            Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        // The transaction starts only after the length check has passed.
                        dbHelperBis.BeginTransaction();
                        // i walks updateValues in step with ids. Example: ids {"3","8"},
                        // updateField "BZ", updateValues {"1","2"} sets BZ to 1 on row 3 and to 2
                        // on row 8.
                        int i = 0;
                        foreach (string id in ids)
                        {
                            string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            // The same field/value pair is built twice, once for the log and once
                            // for the update, so both always describe the same change.
                            result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            // Advanced after each id so the next iteration reads the next value.
                            i++;
                        }
                        // Commits all paired updates together; any failure inside the loop leads
                        // to the rollback below instead.
                        dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region 按code批量实体方式设置
        /// <summary>
        /// 按编号批量更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">批量的编号列表</param>
        /// <param name="updateField">批量修改的字段名</param>
        /// <param name="updateValues">批量修改的字段值</param>
        /// <returns>所影响的记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues are joined for the log, so null arrays throw here before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： "
               + "条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);

                            // This method has no length check. If updateValues is shorter than
                            // codes, indexing throws inside the loop, the transaction is rolled
                            // back and the error is rethrown. Extra values beyond codes.Length are
                            // ignored.
                            dbHelperBis.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Each update is keyed on the Code field rather than on a resolved
                                // Id, so every row with that code receives the value at the same
                                // position.
                                result += manager.SetProperty(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldCode, code), 
                                    new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Logs the code, the field and the new value directly. No
                                // before-and-after update log is built in this method.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Keeps the value index in step with the code being processed.
                                i++;
                            }
                            dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #endregion

        #region 取多个属性

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 按值组取得一个子集
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">值范围</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>子集</returns> 
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log shows the condition as fieldName in (values). Example: "Code in (A1,B2)" for
            // a request by code.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件："
             + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection); 
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Returns the targetField value of each row whose fieldName matches
                            // one of values. The array comes back exactly as the manager produced
                            // it.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 按条件组取得值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>列值数组</returns> 
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Same as the value-list overload, but the match uses the condition
                            // list instead of one field and many values.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #endregion

        #region 新增、更新实体

        #region public string Add(BaseUserInfo userInfo, sightareaZuHeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>实体ID</returns>  
        public string Add(BaseUserInfo userInfo, sightareaZuHeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            // result starts empty and keeps that value unless AddEntity returns.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // AddEntity returns the new record's id as a string, and this is the
                            // method's return value. No transaction is begun, so the insert stands
                            // alone.
                            result = manager.AddEntity(entity);
                            // The status code is set only after a successful insert. On failure
                            // the method throws, and callers never read the out values.
                            statusCode = StatusCode.OKAdd.ToString();
                            // The manager turns the status code into the message text handed back
                            // to the caller.
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert so the entry can include the new id.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, sightareaZuHeEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>所影响的记录数</returns>  
        public int Update(BaseUserInfo userInfo, sightareaZuHeEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try so it exists across the whole call. It is filled just
            // before the update.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // The update description is built from the entity before UpdateEntity
                            // writes it, so the database row still holds its old values at this
                            // point.
                            updateLog = manager.GetUpdateLog(entity);
                            // Returns the number of records the manager reports as updated. No
                            // transaction is used.
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // entity.Id is a nullable value (HasValue is used on it elsewhere in
                            // this class). ToString on an empty nullable gives an empty string
                            // instead of throwing.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #endregion

        #region 设置删除状态

        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 按ID设置实体删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">实体ID</param>
        /// <returns>影响的记录数</returns>  
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（"
              + id + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Logged before the deletion state is set, so the entry exists even if
                    // SetDeleted fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Delegates to the manager's SetDeleted for the single id and returns
                            // its count; no transaction is involved.
                            result = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 按条件设置实体删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">删除的条件</param>
        /// <returns>影响的记录数</returns>  
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null. Both this text log and the operation log below
            // call ToString on it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件："
            + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // The deletion state is set on the rows matching the single field
                            // condition, and the count is returned as reported.
                            result = manager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 按条件组(且)设置实体删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">删除的条件组，且条件</param>
        /// <returns>影响的记录数</returns>  
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数："
             + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // The condition list is logged in full to the operation log before the change
                    // is made.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // The whole list goes to the manager in one call; the doc comment
                            // describes the conditions as combined with AND.
                            result = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 按编号设置实体删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">实体编号</param>
        /// <returns>影响的记录数</returns>  
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（"
              + code + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation log is written at open. The single entry comes after the change
                    // and records the code.
                    dbHelper.Open(this.UserCenterDbConnection);
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                        dbHelperBis.Open(this.BusinessDbConnection); 
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // The code becomes a condition on the Code field, so this behaves like the
                        // KeyValuePair overload of SetDeleted called with FieldCode.
                        result = manager.SetDeleted(new KeyValuePair<string, object>(sightareaZuHeEntity.FieldCode, code));
                        BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #endregion

        #region 更新实体

        #region public string BatchAdd(BaseUserInfo userInfo, sightareaZuHeEntity[] entities)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param> 
        /// <param name="entities">批量的实体对象</param>
        /// <returns>实体ID</returns>  
        public string BatchAdd(BaseUserInfo userInfo, sightareaZuHeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            // Stays empty when entities is empty. In that case the loop does not run, yet the
            // status is still set to OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // All inserts share one transaction, so a failure part-way removes
                            // every row this call has added.
                            dbHelperBis.BeginTransaction();

                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);

                            foreach (sightareaZuHeEntity entity in entities)
                            {
                                // result is overwritten on each pass, so the method returns only
                                // the id of the last entity added. Example: three entities
                                // inserted as 10, 11 and 12 return "12".
                                result = manager.AddEntity(entity);
                                // One log entry is written per inserted id. These entries go
                                // through dbHelper, outside the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commits after the status values have been set. The out values are
                            // only observed when the commit succeeds, because any failure throws.
                            dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back all inserts made in this call before logging and
                            // rethrowing.
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, sightareaZuHeEntity[] entities)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">批量的实体对象</param>
        /// <returns>所影响的记录数</returns>  
        public int BatchUpdate(BaseUserInfo userInfo, sightareaZuHeEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            dbHelperBis.BeginTransaction();
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            foreach (sightareaZuHeEntity entity in entities)
                            {
                                // Each update description is taken before its entity is written,
                                // so it reflects that row's previous state.
                                string updateLog = manager.GetUpdateLog(entity);
                                // The count is summed across entities. Example: four entities that
                                // each update one row give 4.
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(),
                                "Id：" + entity.Id + "，" + updateLog);                            
                            }
                       
                            // The status is set once after the loop, not once per entity.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 按ID数组批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">ID数组</param>
        /// <returns>所影响的记录数</returns>  
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："
              + string.Join(",", ids));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                    // Logs all ids in one entry before the change, even if the change later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
 
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                        dbHelperBis.Open(this.BusinessDbConnection);
                        sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                        // Note the transaction starts after the manager is built and wraps a
                        // single SetDeleted call that takes the whole id array.
                        dbHelperBis.BeginTransaction();
                        // All ids go to the manager in one call, and the manager's count is
                        // returned.
                        result = manager.SetDeleted(ids);
                        dbHelperBis.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 根据code批量设置删除状态
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">code数组</param>
        /// <returns>所影响的记录数</returns>  
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code："
              + string.Join(",", codes));

            int result = 0;
            // Declared outside the using blocks. It is filled by the code lookup and then used for
            // both the deletion and the log.
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);
                   
                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            // Codes are turned into Ids before the transaction begins, so the
                            // lookup itself is not part of the transaction. Codes that match no
                            // row simply add no id.
                            ids = manager.GetProperties(sightareaZuHeEntity.FieldCode, codes, sightareaZuHeEntity.FieldId);
                            // Only the deletion runs inside the transaction.
                            dbHelperBis.BeginTransaction();
                            result = manager.SetDeleted(ids);
                            dbHelperBis.CommitTransaction();
                            // Logged after the commit, listing the resolved ids rather than the
                            // codes the caller sent.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));

                        }
                        catch (Exception ex)
                        {
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
        #endregion

        #endregion

        /// <summary>
        /// Saves a master row and its detail rows in one business transaction. It inserts the
        /// master when entity.Id is null or 0 and updates it otherwise. It then inserts AddLst and
        /// updates UpdateLst, stamping each detail with the master id and BZ. It returns the master
        /// id as a string and writes no text log or debug timing.
        /// </summary>
        public string AddNew(BaseUserInfo userInfo, sightareaZuHeEntity entity, List<sightareadetailEntity> AddLst,
             List<sightareadetailEntity> UpdateLst, out string statusCode, out string statusMessage)
        {
            string result = string.Empty; ;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // The transaction begins before the master is saved, so the master and
                            // all its details commit or roll back together.
                            dbHelperBis.BeginTransaction();

                            //保存主表数据
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                            string id = "";
                            // A null or zero Id marks a new master. Example: Id 0 takes the insert
                            // path; Id 42 takes the update path and yields id "42".
                            if (!entity.Id.HasValue || entity.Id == 0)
                            {
                                // Only for a new master: the value Common.GetValidMaxCodeUnDel
                                // returns for the BZ column of sightarea_ZuHe is read on the
                                // business connection inside the transaction. It is stored in
                                // entity.BZ before the insert.
                                int maxSortCode = Common.GetValidMaxCodeUnDel(dbHelperBis, "sightarea_ZuHe", "BZ");
                                entity.BZ = maxSortCode;
                                // AddEntity returns the new master's id as a string, and the
                                // detail rows below are linked with it.
                                id = manager.AddEntity(entity);
                            }
                            else
                            {
                                // On the update path BZ is not recomputed. Whatever BZ the caller
                                // put on the entity is what flows into the details, and Update's
                                // return value is not used.
                                manager.Update(entity);
                                id = entity.Id.ToString();
                            }

                             result=id;
                            //保存子表数据
                            sightareadetailManager SubManager = new sightareadetailManager(dbHelperBis, userInfo);

                            // AddLst and UpdateLst must be non-null, while empty lists are allowed
                            // and just skip their loop.
                            for (int i = 0; i < AddLst.Count; i++)
                            {
                                // Each new detail gets the master's BZ in NInOne, so every detail
                                // of one master carries the same value.
                                AddLst[i].NInOne=entity.BZ;
                                // The string id is converted back to an integer for the link
                                // field. Example: id "57" sets Sightarea_ZuHeID to 57.
                                AddLst[i].Sightarea_ZuHeID = ConvertUtil.ToInt32(id);
                                SubManager.AddEntity(AddLst[i]);
                            }
                            for (int i = 0; i < UpdateLst.Count; i++)
                            {
                                UpdateLst[i].NInOne = entity.BZ;
                                UpdateLst[i].Sightarea_ZuHeID = ConvertUtil.ToInt32(id);
                                // Existing details are updated in place with the same NInOne and
                                // master link. Their other fields come as the caller sent them.
                                SubManager.Update(UpdateLst[i]); 
                            }

                            // Commits before the status and the operation log are set, so a later
                            // failure in those steps does not undo the saved data.
                            dbHelperBis.CommitTransaction();

                            // OKAdd is reported on both the insert and the update path, so callers
                            // cannot tell from the status which path ran.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the master and every detail written in this call, then
                            // logs the failure and rethrows it.
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }

        /// <summary>
        /// Replaces the whole detail set of an existing master. It updates the master, deletes
        /// every detail row linked to entity.Id, then inserts AddLst, all in one business
        /// transaction. It returns the count from the master update. Unlike AddNew, it does not
        /// stamp NInOne on the new details.
        /// </summary>
        public int UpdateNew(BaseUserInfo userInfo, sightareaZuHeEntity entity, List<sightareadetailEntity> AddLst, out string statusCode, out string statusMessage)
        {
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            dbHelperBis.BeginTransaction();

                            //保存主表数据
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);

                            // Only the master update's count becomes the return value. Detail
                            // deletions and inserts are not counted.
                            result = manager.Update(entity);

                            //保存子表数据
                            sightareadetailManager SubManager = new sightareadetailManager(dbHelperBis, userInfo);
                            // Selects every detail row linked to this master. There is no
                            // deletion-state filter here, unlike DeleteNew, so rows already marked
                            // as deleted are selected too.
                            DataTable dtSub = dbHelperBis.Fill("select  *  from  sightarea_detail  where sightarea_ZuHeID=" + entity.Id.ToString());
                            for (int i = 0; i < dtSub.Rows.Count; i++)
                            {
                                // Each linked row is removed through the detail manager by its id
                                // column, before any of the new details are inserted.
                                SubManager.Delete(dtSub.Rows[i]["id"].ToString());
                            }
                            for (int i = 0; i < AddLst.Count; i++)
                            {
                                // The new details are linked through entity.Id directly rather
                                // than through a converted string.
                                AddLst[i].Sightarea_ZuHeID = entity.Id;
                                SubManager.AddEntity(AddLst[i]);
                            }
                            // Commits the master update, the removals and the inserts together.
                            dbHelperBis.CommitTransaction();

                            // The status reports OKAdd even though this path updates an existing
                            // master.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // The inner catch rolls back and rethrows without logging. The failure
                            // is logged once, by the outer catch.
                            dbHelperBis.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }

        /// <summary>
        /// Always inserts a new master and then inserts each AddLst detail linked to it, in one
        /// transaction. It does not compute BZ, does not set NInOne and writes no operation log.
        /// </summary>
        public string AddNew2(BaseUserInfo userInfo, sightareaZuHeEntity entity, List<sightareadetailEntity> AddLst, out string statusCode, out string statusMessage)
        {
            string result = string.Empty; ;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            dbHelperBis.BeginTransaction();

                            //保存主表数据
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis, userInfo);
                           // Inserts the master unconditionally, even if entity.Id already holds a
                           // value.
                           string id=manager.AddEntity(entity);

                             result=id;
                            //保存子表数据
                            sightareadetailManager SubManager = new sightareadetailManager(dbHelperBis, userInfo);

                            for (int i = 0; i < AddLst.Count; i++)
                            {
                                // Each detail is linked by converting the new master id back to an
                                // integer.
                                AddLst[i].Sightarea_ZuHeID = ConvertUtil.ToInt32(id);
                                SubManager.AddEntity(AddLst[i]);
                            }
                           

                            // Commits the master and all details together, and the status is set
                            // only afterwards.
                            dbHelperBis.CommitTransaction();

                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the master and any details already inserted, then
                            // rethrows for the outer catch to log.
                            dbHelperBis.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }

        /// <summary>
        /// Sets the deletion state on a master and its live detail rows in one transaction, details
        /// first. It returns only the count from the master's SetDeleted, and writes no text or
        /// operation log.
        /// </summary>
        public int DeleteNew(BaseUserInfo userInfo, string entityid)
        {
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(this.UserCenterDbConnection);

                    using (IDbHelper dbHelperBis = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBis.Open(this.BusinessDbConnection);
                            // The transaction makes the detail and master changes succeed or fail
                            // as one.
                            dbHelperBis.BeginTransaction();

                            //保存子表数据
                            sightareadetailManager SubManager = new sightareadetailManager(dbHelperBis, userInfo);

                            // Only detail rows whose DeletionStateCode is null or 0 are picked.
                            // entityid is passed through ConvertUtil.ToInt32 before it goes into
                            // the SQL text. Example: "57" yields "... a.sightarea_ZuHeID=57".
                            DataTable dtSub = dbHelperBis.Fill("select a.ID from sightarea_detail a where ISNULL(a.DeletionStateCode,0)=0 and a.sightarea_ZuHeID=" + ConvertUtil.ToInt32(entityid));
                            foreach (DataRow dr in dtSub.Rows)
                            {
                                // Each live detail is marked one at a time by its ID; the counts
                                // are not added to the result.
                                SubManager.SetDeleted(dr["ID"].ToString());
                            }

                            //保存主表数据
                            sightareaZuHeManager manager = new sightareaZuHeManager(dbHelperBis);

                            // This master manager is built from the connection alone, without
                            // userInfo, unlike every other manager in this class. Its SetDeleted
                            // count becomes the return value.
                            result = manager.SetDeleted(entityid);

                            // Commits once, after the details and the master have both been
                            // marked.
                            dbHelperBis.CommitTransaction();

                            
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the detail and master changes together, then logs the
                            // failure on the user-center connection and rethrows it.
                            dbHelperBis.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBis.Close();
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
            return result;
        }
    }
}
