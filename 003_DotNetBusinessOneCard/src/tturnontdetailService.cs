/*
 * Serves reads and writes on the tturnontdetail table, one public method per kind of query or
 * change. Each method logs the call through LogUtil, then opens a user-center connection for audit
 * entries and exception records. Inside that, it opens a business-database connection, builds a
 * tturnontdetailManager on it, and hands the actual read or write to that manager. The business
 * connection is nested inside the user-center one, so it is closed first and logging stays
 * available for the whole call. Every method is bracketed by BaseBusinessLogic.StartDebug and
 * EndDebug and rethrows after recording any exception. Most batch writers wrap their per-row loop
 * in a transaction on the business connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNet.Utilities;
using DotNet.Business;
using System.Reflection;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// tturnontdetail({DisplayName})
	/// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tturnontdetailService : System.MarshalByRefObject, ItturnontdetailService, ItturnontdetailServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to each BaseLogManager.Instance.Add call and written
        /// into the LogUtil text of most methods. Nothing in this class assigns it after
        /// initialization, so every audit entry from an instance carries the same value.
        /// </summary>
        private string serviceName = "tturnontdetail";
        /// <summary>
        /// Connection string for the user-center database, read from BaseSystemInfo when each
        /// instance is constructed. It is used only to open dbHelper, the connection that receives
        /// audit entries and exception records, and never to read or write the table's own rows.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Connection string for the business database that holds the table. Because a field
        /// initializer runs once per instance, a service object keeps whatever
        /// BaseSystemInfo.BusinessDbConnection held when it was created. The engine type is read
        /// separately from BaseSystemInfo.BusinessDbType on every call.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public tturnontdetailService()
        {
        }
        #endregion

        #region 获取数据表
        /// <summary>
        /// 获取数据表(在服务器端过滤、排序)
        /// </summary>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that must be handed back to EndDebug at the end of
            // the method. EndDebug sits after the using block, so it only runs when the call
            // finishes without throwing; a failed call leaves no matching end.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The filter is written out as text, so fieldName "Code" with values ["A","B"] logs
            // "Code in (A,B)". string.Join throws ArgumentNullException for a null values array,
            // so such a call fails here, before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable returnValue = new DataTable(tturnontdetailEntity.TableName);
            // Outer helper for the user-center database, chosen by
            // BaseSystemInfo.UserCenterDbType. It stays open for the whole call so that the access
            // entry and any exception record can be written through it, even when the business
            // database fails.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Must be open before BaseLogManager.Instance.Add on the next line, which
                    // writes through this helper.
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the query runs, so a record exists even
                    // when the business call later throws. The label string identifies which
                    // overload was used.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // Inner helper for the business database, which may be a different engine from
                    // the user-center one because its type comes from
                    // BaseSystemInfo.BusinessDbType. Because it is nested inside the outer try, an
                    // exception here is recorded through the still-open outer helper.
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The manager is bound to this open business helper and to the
                            // caller's userInfo. It is created per call and not kept in a field,
                            // so concurrent requests never share a manager or a connection.
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Server-side filter on fieldName against the values list, always
                            // ordered by tturnontdetailEntity.FieldSortCode. This overload takes
                            // no caller-supplied sort.
                            returnValue = tturnontdetailManager.GetDataTable(fieldName, values, tturnontdetailEntity.FieldSortCode);
                            // The table name is forced after the call, so the caller always sees
                            // tturnontdetailEntity.TableName whatever name the manager's table
                            // carried. A DataTable needs a non-empty TableName to be serialized in
                            // a WCF reply.
                            returnValue.TableName = tturnontdetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The exception is recorded through the user-center helper, not the
                            // business one, because the business connection may be the part that
                            // failed.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closed in finally so the business connection is released on both
                            // success and failure, and always before the outer helper is closed.
                            dbHelperBusiness.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached for failures in the outer block, such as opening the user-center
                    // connection or writing the access entry.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // The outer connection is closed last; leaving the using blocks then disposes
                    // both helpers.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnValue;
        }

        /// <summary>
        /// 【自动】获取数据表02   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="selectField"></param>
        /// <param name="whereSql"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort are logged as the caller gave them. String
            // concatenation treats null as empty, so a null argument shows as an empty segment in
            // the log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to the entity's FieldSortCode: sort "" becomes
            // FieldSortCode, while sort "Id DESC" passes through unchanged. The fallback runs
            // after logging, so the log shows the caller's original value.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tturnontdetailEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(tturnontdetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business connection opens, so it
                    // records the request even if the query fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // selectField and whereSql are handed over as given; a null for either
                            // reaches tturnontdetailManager.GetDataTable unchanged, and only sort
                            // has been defaulted by this method.
                            returnValue = tturnontdetailManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload, so all three
                            // GetDataTable overloads return tables with one fixed name.
                            returnValue.TableName = tturnontdetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】获取数据表03   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters"></param>
        /// <param name="selectField"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString only turns the condition pairs into log text. The
            // pairs themselves reach the manager unchanged, so in this overload the filter values
            // travel as key/value data rather than as a where-clause string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            if (string.IsNullOrEmpty(sort))
            {
                // Same fallback as overload 02: an empty or null sort becomes FieldSortCode after
                // the original value has been logged.
                sort = tturnontdetailEntity.FieldSortCode;
            }
            DataTable returnValue = new DataTable(tturnontdetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the parameter list, then sort.
                            returnValue = tturnontdetailManager.GetDataTable(selectField, parameters, sort);
                            returnValue.TableName = tturnontdetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】获取分页数据表01 
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="recordCount"></param>
        /// <param name="sort"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="selectField"></param>
        /// <param name="whereSql"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount
            , string sort, int pageIndex, int pageSize

            , string selectField = null
            , string whereSql = null
            , string group = null
            )
        {
            // Paging needs two outputs, the page rows as the return value and the total match
            // count through the out parameter recordCount.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable returnValue = new DataTable(tturnontdetailEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // Paging skips tturnontdetailManager and calls
                            // DbLogic.GetDataTableByPage directly, passing the table name and
                            // FieldId as the key column. recordCount is assigned by that call.
                            // Unlike the other read overloads, sort gets no FieldSortCode fallback
                            // here, so a null or empty sort reaches DbLogic as given. If the call
                            // throws, recordCount is never assigned, which C# permits because the
                            // method then leaves by exception.
                            returnValue = DbLogic.GetDataTableByPage(dbHelperBusiness, out recordCount, tturnontdetailEntity.TableName, tturnontdetailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed like the GetDataTable results, so a page and a full table
                            // carry the same table name.
                            returnValue.TableName = tturnontdetailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region 取实体
        /// <summary>
        /// 【自动】取实体01    
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public tturnontdetailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is written into the log text before any lookup, so the log shows requested
            // ids even for lookups that later fail.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tturnontdetailEntity tturnontdetailEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry for this lookup goes in before the business connection is
                    // opened.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Lookup by primary key. The entity is returned without any check, so
                            // the caller must handle whatever GetEntity yields for an id with no
                            // row.
                            tturnontdetailEntity = tturnontdetailManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return tturnontdetailEntity;
        }

        /// <summary>
        /// 【自动】按编号取实体    
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public tturnontdetailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This log line names the method GetEntityByCode instead of a numbered label, unlike
            // the GetEntity overload above.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tturnontdetailEntity tturnontdetailEntity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The lookup uses the code column rather than the key. If several rows
                            // share a code, the manager decides which one is returned.
                            tturnontdetailEntity = tturnontdetailManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
            return tturnontdetailEntity;
        }

        #endregion

        #region 获取属性值
        /// <summary>
        /// 【自动】按编号获取Id   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Starts as string.Empty, but the success path always overwrites it with the manager's
            // result, which is returned unchecked.
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Single-value read: the condition pair is FieldCode = code and the
                            // column returned is FieldId, so code "X01" yields the Id of the row
                            // whose code column equals "X01". GetNameByCode and GetNameById use
                            // the same GetProperty call with different field pairs.
                            returnValue = tturnontdetailManager.GetProperty(new KeyValuePair<string, object>(tturnontdetailEntity.FieldCode, code), tturnontdetailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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


        /// <summary>
        /// 【自动】按编号获取Name
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as given, so a null code appears as empty text and is still sent
            // to the database as the condition value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Same condition as GetIdByCode, FieldCode = code, but the column read
                            // back is FieldName.
                            returnValue = tturnontdetailManager.GetProperty(new KeyValuePair<string, object>(tturnontdetailEntity.FieldCode, code), tturnontdetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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


        /// <summary>
        /// 【自动】按Id获取Name
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The parameter is named Id with a capital letter, unlike id in the other overloads;
            // it is passed on unchanged as the key value.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The condition switches to the key column FieldId with the caller's
                            // Id, and the column read back is FieldName.
                            returnValue = tturnontdetailManager.GetProperty(new KeyValuePair<string, object>(tturnontdetailEntity.FieldId, Id), tturnontdetailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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



        /// <summary>
        /// 【自动】获取列值  by Id01   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the id and the requested column name are logged, so the log shows which column
            // each caller asked for.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性01", MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // targetField is any column name the caller supplies; only the
                            // condition is fixed, to the key column FieldId.
                            returnValue = tturnontdetailManager.GetProperty(new KeyValuePair<string, object>(tturnontdetailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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



        /// <summary>
        /// 【自动】获取列值 by 条件 02  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the pair's value is
            // null, so a null condition value fails here, before either database is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The single key/value pair is passed through unchanged. If it matches
                            // several rows, the manager decides which row supplies the value.
                            returnValue = tturnontdetailManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】获取列值 by 条件 03  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Each pair in the list appears in the log text through
            // ConvertUtil.ParametersToString; the list itself is not inspected or changed by this
            // class.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string returnValue = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // All conditions go to the manager in one call, which combines them.
                            // An empty list is passed on as is.
                            returnValue = tturnontdetailManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】根据id设置列值   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the target id and the full set of column changes are logged before anything is
            // written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods open the user-center database first but wait to add the audit
                    // entry until after the update, so the entry can carry the change description.
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // GetUpdateLog runs before SetProperty, so whatever it reads from the
                            // row reflects the state before this update. Moving it after the write
                            // would describe the row as already changed.
                            string updateLog = tturnontdetailManager.GetUpdateLog(id, parameters);
                            // The result is the count SetProperty reports. Nothing here checks it,
                            // so a result of 0 is returned to the caller without raising an error.
                            returnValue = tturnontdetailManager.SetProperty(id, parameters);
                            // The audit entry is written only after the update succeeds. If
                            // SetProperty throws, no audit entry for the change is made, only the
                            // exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】根据条件设置列值    
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameter"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This uses the single-pair form of ConvertUtil.ParametersToString for the condition
            // and the list form for the changes.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The single condition is first turned into one Id by reading FieldId
                            // through GetProperty, and the id-based path is then reused. Only the
                            // Id that GetProperty returns reaches SetProperty, whereas overload 03
                            // collects every matching Id with GetProperties.
                            string id = tturnontdetailManager.GetProperty(whereParameter, tturnontdetailEntity.FieldId);
                            // Both the change description and the update use the resolved id, so
                            // the audit entry always describes the same row that was written.
                            string updateLog = tturnontdetailManager.GetUpdateLog(id, parameters);
                            returnValue = tturnontdetailManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】根据条件设置列值（批量）  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list and the change list are both logged before any Id lookup runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Every Id matching the combined conditions is collected first, then
                            // updated one at a time. Three matching rows each reporting 1 give a
                            // total of 3.
                            string[] ids = tturnontdetailManager.GetProperties(whereParameters, tturnontdetailEntity.FieldId);
                            // No transaction is begun in this overload, so if the update of a
                            // later id throws, the updates already made for earlier ids stay in
                            // place.
                            foreach (string id in ids)
                            {
                                string updateLog = tturnontdetailManager.GetUpdateLog(id, parameters);
                                returnValue += tturnontdetailManager.SetProperty(id, parameters);
                                // One audit entry per id, each with its own change description,
                                // written right after that id's update.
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
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】根据条件设置列值（批量）  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name"></param>
        /// <param name="values"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition is logged as name followed by the joined values, for example
            // "Code:A,B". A null values array makes string.Join throw here, before either database
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // The transaction begins before the Ids are read, so the lookup and
                            // all the updates share one transaction on the business connection.
                            dbHelperBusiness.BeginTransaction();
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Collects the Ids of rows whose name column holds one of the values.
                            // This is the same lookup shape as GetProperties01, with FieldId as
                            // the column read back.
                            string[] ids = tturnontdetailManager.GetProperties(name, values, tturnontdetailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string updateLog = tturnontdetailManager.GetUpdateLog(id, parameter);
                                // The same single pair is written to each row: a pair (F, 1) with
                                // two matching Ids runs two updates, and their counts are added
                                // together.
                                returnValue += tturnontdetailManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit runs only after every row is updated. Audit entries in
                            // the loop go through the user-center helper, which this method does
                            // not place in the business transaction.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the loop undoes all updates made so far on the
                            // business connection, so on that database the batch is applied all or
                            // nothing.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】根据条件设置列值（批量）  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name"></param>
        /// <param name="values"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            string[] ids = null;
                            // A name equal to "id" in any letter case, such as "ID" or "Id", is
                            // treated as the key column itself. In that case the values are used
                            // directly as Ids and no lookup query runs. Any other name goes
                            // through GetProperties to find the matching Ids. A null name throws
                            // NullReferenceException here, inside the try, so the transaction is
                            // rolled back.
                            if (name.ToLower() != "id")
                                ids = tturnontdetailManager.GetProperties(name, values, tturnontdetailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());

                            // In the key-column branch, values {5, null} become Ids {"5", null}. A
                            // null entry is passed to GetUpdateLog and SetProperty as a null id.
                            foreach (string id in ids)
                            {
                                string updateLog = tturnontdetailManager.GetUpdateLog(id, parameters);
                                returnValue += tturnontdetailManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // The commit covers every id in the loop; the return value is the sum
                            // of their update counts.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】批量更新数据   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined into the log line before the length check, so a mismatched
            // request is also recorded in the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This method writes an opening audit entry here and then one more entry per
                    // row inside the loop.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match. A mismatch is recorded and thrown before the transaction
                            // begins and before any row changes; for example, 3 ids with 2 values
                            // are rejected.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exBatch = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, exBatch);
                                throw exBatch;
                            }
                            // The transaction starts only after validation, so a rejected request
                            // opens no transaction.
                            dbHelperBusiness.BeginTransaction();
                            int index = 0;
                            foreach (string id in ids)
                            {
                                // The position index pairs ids[index] with updateValues[index]:
                                // ids ["a","b"] with values ["1","2"] set updateField to "1" on
                                // row a and "2" on row b. The pair is built twice, once for the
                                // change description and once for the update, with the same
                                // contents.
                                string updateLog = tturnontdetailManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                returnValue += tturnontdetailManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // index advances in step with the foreach over ids, so the pairing
                                // stays aligned for every row.
                                index++;
                            }
                            // Commit after the last pair; returnValue is the total of all per-row
                            // counts.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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


        /// <summary>
        /// 【自动】按编号批量更新数据   
        /// </summary>
        /// <param name="codes"></param>
        /// <param name="updateField"></param>
        /// <param name="updateValues"></param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are joined positionally in the log, mirroring SetBatchProperties,
            // but keyed by code instead of Id.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Each code is matched with updateValues at the same position, so
                            // updateValues must hold at least one value per code. Otherwise the
                            // loop throws IndexOutOfRangeException and the catch rolls the
                            // transaction back.
                            dbHelperBusiness.BeginTransaction();
                            int index = 0;
                            foreach (string code in codes)
                            {
                                // The update uses a code condition directly, through the manager's
                                // SetProperty(condition pair, value pair) overload, instead of
                                // resolving Ids first. No GetUpdateLog description is produced, so
                                // the audit text records the code, field and new value instead.
                                // Values beyond the number of codes are never read.
                                returnValue += tturnontdetailManager.SetProperty(new KeyValuePair<string, object>(tturnontdetailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[index]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[index]);
                                // index moves with the foreach, so the third code always receives
                                // updateValues[2].
                                index++;
                            }
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        /// <summary>
        /// 【自动】获取列值数组01  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="fieldName"></param>
        /// <param name="values"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // Declared without an initializer. C# definite assignment is satisfied because every
            // path that reaches the return passes through the manager call, and failures leave by
            // exception.
            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Returns the targetField values of rows whose fieldName column is
                            // among values. The array comes straight from the manager, with its
                            // order and duplicates untouched.
                            returnValue = tturnontdetailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】获取列值数组 by 条件02   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters"></param>
        /// <param name="targetField"></param>
        /// <returns></returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);

            string[] returnValue;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Same as GetProperties01, but the rows are chosen by a list of
                            // key/value conditions instead of one column and a value list.
                            returnValue = tturnontdetailManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        #region 更新数据
        /// <summary>
        /// 【自动】新增实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string Add(BaseUserInfo userInfo, tturnontdetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Add");

            string returnValue = string.Empty;
            // statusCode is cleared at the start, while statusMessage is assigned only on success.
            // C# accepts this because every other path leaves by exception.
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // AddEntity's return value becomes the method's result and is quoted
                            // as the Id in the audit entry.
                            returnValue = tturnontdetailManager.AddEntity(entity);
                            // On success the status is always StatusCode.OKAdd, because failures
                            // throw instead of reporting a different code. GetStateMessage then
                            // turns that code into the message text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tturnontdetailManager.GetStateMessage(statusCode);
                            // The audit entry is written after the insert so that it can include
                            // the Id returned by AddEntity.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnValue + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        /// <summary>
        /// 【自动】更新实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public int Update(BaseUserInfo userInfo, tturnontdetailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：Update");

            int returnValue = 0;
            statusCode = string.Empty;
            // Declared outside the try and filled from GetUpdateLog before UpdateEntity, so the
            // description is built from the row as stored before the write.
            string updateLog = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            updateLog = tturnontdetailManager.GetUpdateLog(entity);
                            // The result is UpdateEntity's count. The status is set to OKUpdate
                            // whenever no exception occurs, even if the count is 0.
                            returnValue = tturnontdetailManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tturnontdetailManager.GetStateMessage(statusCode);
                            // entity.Id.ToString() is called on the entity's Id, so the entity
                            // passed in must carry one. The audit entry is added only after a
                            // successful update.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        /// <summary>
        /// 【自动】置删除状态01
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Here the audit entry is written before the deletion is attempted, so it
                    // records the request even if SetDeleted later fails. SetDeletedByCode, by
                    // contrast, writes its entry afterwards.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The count from the manager is passed back unchecked; 0 is returned
                            // without an error.
                            returnValue = tturnontdetailManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
        /// <summary>
        /// 【自动】置删除状态02
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null value, so a null
            // condition value fails before either connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit text repeats the key=value condition from the file log, so both
                    // records show the same condition.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The pair is passed unchanged; the manager turns it into the
                            // condition that selects the rows to mark.
                            returnValue = tturnontdetailManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】置删除状态03
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The same ConvertUtil.ParametersToString text appears in both the file log
                    // and the audit entry, written before the deletion runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // All pairs in the list go to the manager together as one condition.
                            returnValue = tturnontdetailManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】按编号置删除状态   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // The FieldCode = code condition is built here and sent through the
                            // pair-based SetDeleted, the same path SetDeleted02 uses, with the
                            // column fixed to the code column.
                            returnValue = tturnontdetailManager.SetDeleted(new KeyValuePair<string, object>(tturnontdetailEntity.FieldCode, code));
                            // Written only after SetDeleted returns, so a failed deletion leaves
                            // no audit entry, only the exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】批量新增实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string BatchAdd(BaseUserInfo userInfo, tturnontdetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchAdd");

            string returnValue = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            // One transaction covers the whole array, so the inserts succeed or
                            // fail together on the business connection.
                            dbHelperBusiness.BeginTransaction();
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            foreach (var entity in entities)
                            {
                                // returnValue is overwritten on each pass, so the method returns
                                // only what AddEntity produced for the last entity; three entities
                                // yield the third result. An empty array returns string.Empty with
                                // status OKAdd after committing an empty transaction.
                                returnValue = tturnontdetailManager.AddEntity(entity);
                                // Each insert gets its own audit entry carrying that entity's
                                // AddEntity result.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnValue + "）");
                            }
                            // The status is set after the loop, so it is OKAdd only when every
                            // insert has gone through.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tturnontdetailManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // If the second of three inserts fails, the rollback also undoes the
                            // first, so no partial batch stays in the business database.
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】批量更新实体
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public int BatchUpdate(BaseUserInfo userInfo, tturnontdetailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchUpdate");

            int returnValue = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            dbHelperBusiness.BeginTransaction();
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            foreach (var entity in entities)
                            {
                                // The change description is taken before each UpdateEntity, so it
                                // is built from that row as it was before the batch touched it.
                                string updateLog = tturnontdetailManager.GetUpdateLog(entity);
                                // Counts from every UpdateEntity are added up: two entities each
                                // updating one row return 2, and an empty array returns 0.
                                returnValue += tturnontdetailManager.UpdateEntity(entity);
                                // One audit entry per entity, quoting its Id and its own change
                                // description.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The message is resolved from OKUpdate after the loop but before the
                            // commit, so a failed commit still throws and no status reaches the
                            // caller.
                            statusMessage = tturnontdetailManager.GetStateMessage(statusCode);
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】批量置删除状态   
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The full id list is logged with string.Join, so a null ids array throws
            // ArgumentNullException here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int returnValue = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A single audit entry lists all ids and is written before any row is marked.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            dbHelperBusiness.BeginTransaction();
                            // The whole id array goes to the manager in one call rather than one
                            // call per id, inside the transaction begun just before.
                            returnValue = tturnontdetailManager.SetDeleted(ids);
                            // Committed only after the manager call returns; the count it reported
                            // is the method's result.
                            dbHelperBusiness.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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

        /// <summary>
        /// 【自动】按编号批量置删除状态  
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes"></param>
        /// <returns></returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes are logged as given; the Ids they map to are logged later, in the audit entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelperBusiness = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelperBusiness.Open(this.BusinessDbConnection);
                            tturnontdetailManager tturnontdetailManager = new tturnontdetailManager(dbHelperBusiness, userInfo);
                            // Codes are first turned into Ids with the same lookup shape as
                            // GetProperties01, matching on FieldCode and reading FieldId, and the
                            // rows are then marked by Id. This lookup runs before
                            // BeginTransaction, so it is not part of the transaction.
                            ids = tturnontdetailManager.GetProperties(tturnontdetailEntity.FieldCode, codes, tturnontdetailEntity.FieldId);
                            dbHelperBusiness.BeginTransaction();
                            // Uses the same id-array SetDeleted as BatchSetDelete, so once the
                            // codes are resolved both methods follow the same deletion path.
                            returnValue = tturnontdetailManager.SetDeleted(ids);
                            dbHelperBusiness.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // Ids rather than the codes the caller passed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, this.serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            dbHelperBusiness.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelperBusiness.Close();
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
