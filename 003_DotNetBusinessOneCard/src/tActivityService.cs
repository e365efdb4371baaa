/*
 * Exposes the tActivity table as a WCF service. Each public method wraps one call into
 * tActivityManager (or DbLogic for paging) and adds debug timing, a text log line, audit records
 * and exception records. Most methods follow one shape: StartDebug, a LogUtil line, then a
 * user-center connection that receives audit and exception records, wrapped around a
 * business-database connection on which the manager does the read or write. Both connections are
 * opened per call and closed in finally blocks, innermost first. The only instance state is the
 * service name and the two connection strings. Batch writers and the three AddAll overloads run
 * their loops in one business transaction that is rolled back on any exception; the AddAll
 * overloads save a whole activity graph and return the saved Ids joined by semicolons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

using DotNet.Business;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tActivity
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tActivityService : System.MarshalByRefObject, ItActivityService, ItActivityServiceAuto
    {
        #region 属性
        /// <summary>功能名称</summary>
        private string serviceName = "tActivity";
        /// <summary>用户中心数据库连接</summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>当前业务类所使用的数据库连接字符串</summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion
        #region GetDataTable
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">此字段在in数组</param>
        /// <returns>DataTable 返回列（所有列），根据某列的in 查询</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug receives at the end. Every catch
            // below rethrows, so EndDebug is reached only on the success path. The log line reads
            // userInfo.RealName and joins values, so a null userInfo or a null values array throws
            // here, before any connection is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // Pre-created and named so the local has a table; on success it is replaced by the
            // manager's result.
            DataTable dataTable = new DataTable(tActivityEntity.TableName);
            // The user-center helper is opened first and wraps the business helper, so audit and
            // exception records can still be written to the user-center database while a business
            // query fails. The using blocks dispose both helpers, and the finally blocks close
            // them innermost first.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit record is written before the query runs, so a read is recorded
                    // even if the business query then throws.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Opened only after the user-center side is open and audited, so a
                            // failure to reach the business database is still logged through
                            // userCenterDbHelper.
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to this call's business helper and user, so it
                            // lives only for the duration of this request.
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // Selects all columns of the rows whose fieldName column holds one of
                            // values, ordered by the entity's sort-code column.
                            dataTable = tActivityManager.GetDataTable(fieldName, values, tActivityEntity.FieldSortCode);
                            // Renamed after the call so the returned table carries the tActivity
                            // table name whatever name the manager gave it.
                            dataTable.TableName = tActivityEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // The user-center connection is still open at this point, so the
                            // exception can be recorded there before it is rethrown to the outer
                            // handler.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Closing in finally releases the business connection on both success
                            // and failure, before the outer finally closes the user-center
                            // connection.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Reached by failures on the user-center side, such as Open or the audit
                    // write, and by exceptions rethrown from the inner block.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回列，可选，默认为全部列</param>
        /// <param name="whereSql">条件，可选，不传则不带条件</param>
        /// <param name="sort">排序，可选，带条件  order by 排序列，不传则默认为代码的排序列，如果代码的排序列也为空，则按创建时间排序</param>
        /// <returns>DataTable 返回列，根据条件 不传条件则返回本表所有列，按代码排序列排序（不传则按创建时间排序）</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Takes a raw column list, where-clause and sort instead of an in-list; selectField
            // and whereSql are passed to the manager unchanged, including when they are null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the entity's sort-code column, so sort = ""
            // becomes tActivityEntity.FieldSortCode. The log line above still shows the value the
            // caller sent.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivityEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tActivityEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The manager receives the three strings in the same order as this
                            // method's optional parameters; whereSql reaches it exactly as the
                            // caller wrote it.
                            dataTable = tActivityManager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tActivityEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return dataTable;
        }

        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件 用于查询参数过多使用，like条件改1000个，list包含第一条件应该为需分表的条件，无分表条件可瞎写条件的key，如select * from 表 where 1=1，同时第一条List可使用 1000之类的瞎写只为填充List以进行操作</param>
        /// <param name="selectField">返回列，可选，默认为全部列</param>
        /// <param name="sort">排序，可选，带条件  order by 排序列，不传则默认为代码的排序列，如果代码的排序列也为空，则按创建时间排序</param>
        /// <returns>DataTable 返回列，根据条件 不传条件则返回本表所有列，按代码排序列排序（不传则按创建时间排序）</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the where-string overload, but the conditions arrive as key/value
            // pairs; ConvertUtil.ParametersToString renders them only for the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the where-string overload: an empty sort becomes the sort-code
            // column.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tActivityEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tActivityEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The manager takes selectField before parameters, the reverse of this
                            // method's parameter order, so keep the arguments in this order when
                            // editing the call.
                            dataTable = tActivityManager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tActivityEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return dataTable;
        }

        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="pageIndex">页码 从1开始</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回列，可选，默认为全部列</param>
        /// <param name="whereSql">条件，可选，不传则不带条件</param>
        /// <param name="sort">排序，可选，带条件  order by 排序列，不传则默认为代码的排序列，如果代码的排序列也为空，则按创建时间排序</param>
        /// <returns>DataTable 返回列，根据条件 不传条件则返回本表所有列，按代码排序列排序（不传则按创建时间排序）</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Paging goes straight to DbLogic.GetDataTableByPage rather than through
            // tActivityManager, keyed on the tActivity table and its Id column. Unlike the
            // non-paged overloads, sort is not defaulted here, so the caller's value is forwarded
            // as is, including null.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dataTable = new DataTable(tActivityEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // recordCount is filled by this out argument. Any exception before it
                            // is assigned leaves the method by rethrowing, so no path returns
                            // without it. pageIndex counts from 1 per the doc, so pageIndex 2 with
                            // pageSize 20 asks for the second block of 20 rows; group is forwarded
                            // unchanged.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tActivityEntity.TableName, tActivityEntity.FieldId,
                                                                 sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the paged table carries the tActivity table name like the
                            // other readers.
                            dataTable.TableName = tActivityEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return dataTable;
        }
        #endregion
        #region GetEntity
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主健</param>
        /// <returns>tActivityEntity 返回指定Id的对象</returns>
        public tActivityEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Returns whatever tActivityManager.GetEntity yields for id; the local starts as null
            // and is replaced only by that call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            tActivityEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The lookup runs on the business connection, while the audit record
                            // above went to the user-center database.
                            entity = tActivityManager.GetEntity(id);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return entity;
        }

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码CODE</param>
        /// <returns>tActivityEntity 返回指定代码 的对象</returns>
        public tActivityEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same flow as GetEntity, but the row is found by its code through the manager's
            // GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tActivityEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The result is passed back as the manager returns it; this method
                            // does not check it.
                            entity = tActivityManager.GetEntityByCode(code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return entity;
        }
        #endregion
        #region GetEntityID
        /// <summary>
        /// 根据 code 获取 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码CODE</param>
        /// <returns>string Id 对象主键Id，根据 代码 返回 主键Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to an Id by reading the FieldId column of the row whose FieldCode
            // equals code, through the manager's single-condition GetProperty. The local starts as
            // String.Empty before the lookup replaces it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            string identityId = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The key/value pair is the where-condition (code column = code) and
                            // the second argument names the one column to read back.
                            identityId = tActivityManager.GetProperty(new KeyValuePair<string, object>(tActivityEntity.FieldCode, code), tActivityEntity.FieldId);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return identityId;
        }

        /// <summary>
        /// 根据 code 获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码CODE</param>
        /// <returns>string Name 对象名称，根据 代码 返回 主键Id</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same single-condition lookup keyed on FieldCode, but it reads FieldName; the local
            // called identityId holds the name value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string identityId = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // Only the target column differs from GetIdByCode: FieldName instead
                            // of FieldId.
                            identityId = tActivityManager.GetProperty(new KeyValuePair<string, object>(tActivityEntity.FieldCode, code), tActivityEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return identityId;
        }

        /// <summary>
        /// 根据 code 获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">id</param>
        /// <returns>string Name 对象名称，根据 代码 返回 主键Id</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Reverse of GetIdByCode: the condition is on the Id column and the Name column is
            // read back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string Name = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The Id is sent as the condition value exactly as received; no
                            // trimming or conversion is applied.
                            Name = tActivityManager.GetProperty(new KeyValuePair<string, object>(tActivityEntity.FieldId, Id), tActivityEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return Name;
        }
        #endregion
        #region GetProperty
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">返回数据库,唯一列列名</param>
        /// <param name="id">列Id</param>
        /// <returns>string 指定列名,唯一列 的 值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Reads the column named by targetField from the row whose Id equals id. In the
            // signature id comes before targetField, so positional callers must pass them in that
            // order. The local requestIP simply holds that column value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string requestIP = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // targetField is taken from the caller and passed straight to the
                            // manager as the column to read.
                            requestIP = tActivityManager.GetProperty(new KeyValuePair<string, object>(tActivityEntity.FieldId, id), targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return requestIP;
        }

        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">返回数据库列名</param>
        /// <returns>string 指定列名的 值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // parameter.Value.ToString() runs in the log line, so a null Value throws
            // NullReferenceException here, before either connection is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string requestIP = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The caller's condition goes to the manager unchanged, so any column
                            // can be the key, not only Id or Code.
                            requestIP = tActivityManager.GetProperty(parameter, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return requestIP;
        }

        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件数组</param>
        /// <param name="targetField">返回列名</param>
        /// <returns>string 返回指定条件的列，为空时返回null</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition variant: all pairs in parameters are handed to the manager together,
            // and one value of targetField comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string requestIP = String.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The pairs reach the manager as one list; the doc above says the
                            // result is null when nothing matches.
                            requestIP = tActivityManager.GetProperty(parameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return requestIP;
        }
        #endregion
        #region SetProperty
        /// <summary>
        /// 根据id设置列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">列值 为 ID 的值</param>
        /// <param name="parameters">参数</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<String, Object>> parameters)
        {
            // Unlike the readers, this write path records its audit entry after the update and
            // includes the change description from GetUpdateLog. No transaction is begun for the
            // single-row update, and the return is the row count the manager reports.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            string log = string.Empty;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The change description is built before SetProperty runs, while the
                            // row still holds its old values; swapping these two calls would build
                            // it after the row has changed.
                            log = tActivityManager.GetUpdateLog(id, parameters);
                            returnValue = tActivityManager.SetProperty(id, parameters);
                            // Written only after the update succeeds, so a failed update leaves no
                            // audit entry, only an exception record.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置列值方法重载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">设置条件参数</param>
        /// <param name="parameters">列参数</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<String, Object> whereParameter, List<KeyValuePair<String, Object>> parameters)
        {
            // Resolves whereParameter to one Id, then builds the change description, updates and
            // audits by that Id, so the whole write goes through the manager's Id-based path.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // GetProperty returns a single value, so only the one Id it yields is
                            // updated; the list-condition overload below updates every matching
                            // row.
                            string id = tActivityManager.GetProperty(whereParameter, tActivityEntity.FieldId);
                            string log = tActivityManager.GetUpdateLog(id, parameters);
                            returnValue = tActivityManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置列值方法重载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">设置条件参数 数组</param>
        /// <param name="parameters">列参数 数组</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> whereParameters, List<KeyValuePair<String, Object>> parameters)
        {
            // Resolves every row matching whereParameters to Ids with GetProperties and updates
            // them one by one, adding each row count; three matching Ids that each update one row
            // return 3. Each row gets its own change description and audit entry. No transaction
            // is begun here, unlike the name/values overloads that follow.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            string[] ids = tActivityManager.GetProperties(whereParameters, tActivityEntity.FieldId);
                            // An empty Ids array skips the loop, so the method returns 0 and
                            // writes no audit entry.
                            foreach (string id in ids)
                            {
                                string log = tActivityManager.GetUpdateLog(id, parameters);
                                // += keeps a running total across rows, so the return is the sum
                                // of all per-row counts rather than the last one.
                                returnValue += tActivityManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置列值方法重载，用于设置批量数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列原有的值数组</param>
        /// <param name="parameter">列的新值对</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<String, Object> parameter)
        {
            // Batch variant that matches rows by one column against a set of old values and sets a
            // single new column value on each of them. string.Join in the log line throws on a
            // null values array before anything is opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnValue = 0;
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
                            // The transaction covers the Id lookup and every per-row update; any
                            // exception in the loop reaches the catch below, which calls
                            // RollbackTransaction before rethrowing. The audit entries go to the
                            // user-center database and are outside this transaction.
                            businessDbHelper.BeginTransaction();
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // Finds the Ids of rows whose name column holds any of values, then
                            // applies parameter to each row in turn.
                            string[] ids = tActivityManager.GetProperties(name, values, tActivityEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // As in the other writers, the change description is taken before
                                // the row is updated.
                                string log = tActivityManager.GetUpdateLog(id, parameter);
                                returnValue += tActivityManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens only after the whole loop finishes, so the rows are
                            // committed together or not at all.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件设置列值方法重载，用于设置批量数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名，如果列名为ID，则忽略后面的条件值IDs传入的值，直接用条件值IDs直接更新，比如批量修改状态</param>
        /// <param name="values">列原有的值数组</param>
        /// <param name="parameters">列的新值对 数组</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<String, Object>> parameters)
        {
            // Same transactional pattern as the previous overload, but several new column values
            // are applied per row, and the Id column can be addressed directly.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnValue = 0;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The check is case-insensitive: name "ID", "Id" or "id" treats values
                            // as the Ids themselves and skips the lookup, so values {7, "a1"}
                            // become ids {"7", "a1"} and null entries stay null. Any other column
                            // name is resolved through GetProperties. A null name throws here,
                            // inside the transaction, and goes to the rollback path.
                            if (name.ToLower() != "id")
                                ids = tActivityManager.GetProperties(name, values, tActivityEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Each resolved Id is updated with the same list of new values, and
                            // the row counts are summed.
                            foreach (string id in ids)
                            {
                                string log = tActivityManager.GetUpdateLog(id, parameters);
                                returnValue += tActivityManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源库中的行唯一ids</param>
        /// <param name="updateField">需要更新的列名</param>
        /// <param name="updateValues">需要更新的列名值</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Applies a different value of one column to each listed row in a single transaction.
            // ids and updateValues are parallel arrays, and both are joined into the log line, so
            // a null in either throws before any connection opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This audit entry marks the start of the batch; each row gets its own entry
                    // inside the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // ids and updateValues pair up by position, so their lengths must
                            // match. The check runs before BeginTransaction, so a mismatch writes
                            // no rows; the exception is logged here and then rethrown through the
                            // catch blocks.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            // i advances with the loop, so ids[i] receives updateValues[i]: ids
                            // {"a","b"} with values {"1","2"} sets updateField to "1" on a and "2"
                            // on b and returns the summed row counts.
                            foreach (string sourceId in ids)
                            {
                                string updatelog = tActivityManager.GetUpdateLog(sourceId, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                returnValue += tActivityManager.SetProperty(sourceId, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + sourceId + ")：" + updatelog);
                                i++;
                            }
                            // All rows commit together; an exception on any row reaches the
                            // rollback in the catch below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 按编号设置批量，比如从基础数据服务转到业务数据库
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">源库中的行唯一codes</param>
        /// <param name="updateField">需要更新的列名</param>
        /// <param name="updateValues">需要更新的列名值</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same pairing by index as SetBatchProperties, but each row is matched by its code
            // through the manager's condition-based SetProperty, inside one transaction.
            // updateValues must have at least as many entries as codes; a shorter array makes
            // updateValues[i] throw IndexOutOfRangeException, which rolls the transaction back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The first pair is the where-condition (code column = code) and
                                // the second is the column and value to set; the returned row
                                // count is added to the total.
                                returnValue += tActivityManager.SetProperty(new KeyValuePair<string, object>(tActivityEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text is built from the code and the new value
                                // directly, with no GetUpdateLog description of the row.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }
        #endregion
        #region GetProperties
        /// <summary>
        /// 根据某列取 某列值number 返回多行
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">根据某列</param>
        /// <param name="values">in 列的值数组</param>
        /// <param name="targetField">返回列</param>
        /// <returns>string[] 返回指定列名 数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Reads targetField from each row whose fieldName is in values and returns those
            // column values as a string array.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            // A one-element placeholder holding an empty string; on success it is replaced by the
            // manager's array.
            string[] returnValue = { string.Empty };
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            returnValue = tActivityManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 根据条件数组 取 某列值number 返回多行
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件 数组</param>
        /// <param name="targetField">返回列名</param>
        /// <returns>string[] 返回指定列名 数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Condition-list counterpart of the previous GetProperties: every pair in
            // whereParameters is sent to the manager and the targetField values of the matching
            // rows come back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnStringArray = { string.Empty };
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            returnStringArray = tActivityManager.GetProperties(whereParameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnStringArray;
        }
        #endregion
        #region add/update/method
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">业务实体</param>
        /// <param name="statusCode">状态码，成功时为 StatusCode.OK 的名称</param>
        /// <param name="statusMessage">返回信息，当失败的时候，将失败的原因返回。说明见字典 StatusCode</param>
        /// <returns>string 主键Id</returns>
        public string Add(BaseUserInfo userInfo, tActivityEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity with AddEntity and returns the Id it reports. statusCode is set
            // to the name of StatusCode.OK and statusMessage comes from GetStateMessage.
            // statusMessage is assigned only on the success path, which compiles because every
            // failure leaves the method by throwing. No transaction is begun for the single
            // insert.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string Id = String.Empty;
            statusCode = String.Empty;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            Id = tActivityManager.AddEntity(entity);
                            // The code is the enum member's name as text, and the message is
                            // looked up from that text.
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            // Audited after the insert so the entry can carry the new Id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + Id + ")");
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return Id;
        }

        /// <summary>
        /// 更新实体信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">业务实体，主键ID不能空</param>
        /// <param name="statusCode">状态码，成功时为 StatusCode.OKUpdate 的名称</param>
        /// <param name="statusMessage">返回信息，当失败的时候，将失败的原因返回。说明见字典 StatusCode</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int Update(BaseUserInfo userInfo, tActivityEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and reports StatusCode.OKUpdate by name. The doc requires a
            // non-null Id, because the row is identified by it and entity.Id is converted to text
            // for the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = String.Empty;
            string _log = string.Empty;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The change description is taken before UpdateEntity, while the
                            // stored row still has its previous values.
                            _log = tActivityManager.GetUpdateLog(entity);
                            returnValue = tActivityManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + _log);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 设备删除标志 方法重载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键Id</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Marks the row with the given Id as deleted through the manager's SetDeleted(id,
            // false). The audit entry is written before the change, so it is recorded even if the
            // update then fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            returnValue = tActivityManager.SetDeleted(id, false);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 设置删除标志 方法重载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Single-condition delete flag. parameter.Value.ToString() is used in both the text
            // log and the audit text, so a null Value throws before the business database is
            // opened.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The manager's array overload is used, so the single pair is wrapped
                            // into a one-element array.
                            returnValue = tActivityManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 设置删除标志 方法重载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件 数组</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Condition-list delete flag; the audit text repeats the rendered conditions so the
            // entry shows which rows were targeted.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            returnValue = tActivityManager.SetDeleted(parameters, false);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 按代码设置删除标志，即Code可以垮部或门调用删除接口清空自已的数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">代码</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Flags the rows whose code column equals code, using the manager's single-pair
            // SetDeleted. Unlike the other SetDeleted overloads, the audit entry is written only
            // after the change succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            returnValue = tActivityManager.SetDeleted(new KeyValuePair<string, object>(tActivityEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">业务实体数组</param>
        /// <param name="statusCode">状态码，成功时为 StatusCode.OK 的名称</param>
        /// <param name="statusMessage">返回信息，当失败的时候，将失败的原因返回。说明见字典 StatusCode</param>
        /// <returns>string 最后新增的主键Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivityEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts every entity inside one transaction. Id is overwritten on each pass, so
            // three entities return the third one's Id. An empty array skips the loop, commits
            // with nothing inserted and returns String.Empty with statusCode OK.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string Id = String.Empty;
            statusCode = String.Empty;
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
                            // Begun before the manager is created; each AddEntity in the loop runs
                            // on this helper and so inside the same transaction.
                            businessDbHelper.BeginTransaction();
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            foreach (tActivityEntity entity in entities)
                            {
                                Id = tActivityManager.AddEntity(entity);
                                // One audit entry per inserted entity goes to the user-center
                                // database; it is written before the business commit, so it stays
                                // even when a later entity rolls the batch back.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + Id + "）");
                            }
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            // The commit comes after the status message is read, so a failure in
                            // GetStateMessage still rolls the inserts back.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return Id;
        }

        /// <summary>
        /// 批量更新实体信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">业务实体数组</param>
        /// <param name="statusCode">状态码，成功时为 StatusCode.OKUpdate 的名称</param>
        /// <param name="statusMessage">返回信息，当失败的时候，将失败的原因返回。说明见字典 StatusCode</param>
        /// <returns>int 最后一次更新的影响行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivityEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates every entity in one transaction. returnValue accumulates each UpdateEntity
            // row count, so two entities that update one row each return 2. Each change
            // description is taken just before its own update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnValue = 0;
            statusCode = String.Empty;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            foreach (tActivityEntity entity in entities)
                            {
                                string _log = tActivityManager.GetUpdateLog(entity);
                                returnValue += tActivityManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + _log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            // All updates commit together; an exception on any entity rolls back
                            // the whole batch through the catch below.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 批量设置删除标志 方法重载
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键Id 数组 IN 查询</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Flags all listed Ids with one SetDeleted call inside a transaction. The audit entry,
            // listing the Ids, is written before the change.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // One call handles the whole Id array, so the row count comes from the
                            // manager rather than from a loop.
                            returnValue = tActivityManager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }

        /// <summary>
        /// 按Code批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">代码数组</param>
        /// <returns>int 更新行数，0=失败, 正数＝影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Codes are translated to Ids with GetProperties before the transaction starts, then
            // all of them are flagged in one SetDeleted call. The audit entry lists the resolved
            // Ids, not the codes, and is written only after the commit.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int returnValue = 0;
            string[] Ids = null;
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
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            // The lookup runs outside the transaction; only the delete flag itself
                            // is inside BeginTransaction.
                            Ids = tActivityManager.GetProperties(tActivityEntity.FieldCode, codes, tActivityEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            returnValue = tActivityManager.SetDeleted(Ids, false);
                            businessDbHelper.CommitTransaction();
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", Ids));
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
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
            return returnValue;
        }
        #endregion

        /// <summary>
        /// 保存完整的活动信息--活动的各个场次也保存进去
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public string AddAll(BaseUserInfo userInfo, List<tActivityAll> tActivityAllLst, out string statusCode, out string statusMessage)
        {
            // Saves each tActivityAll bundle (an activity with its session and ticket lists) as
            // insert-or-update inside one business transaction, and returns the activity Ids
            // joined by semicolons. Unlike the methods above, it writes no debug timing, text log,
            // audit entry or exception record; a failure rolls back and rethrows.
            string Id = string.Empty;
            statusCode = String.Empty;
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
                            // All three managers below share businessDbHelper, so every insert and
                            // update in this method runs in this one transaction.
                            businessDbHelper.BeginTransaction();

                            string Ids = "";
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            tActivitySessionManager tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            tActivitySessionTicketManager tActivitySessionTicketManager = new tActivitySessionTicketManager(businessDbHelper, userInfo);
                            //第四步：遍历各个场次，展开数据保存到表1，表2和表4
                            for (int i = 0; i < tActivityAllLst.Count; i++)
                            {
                                string tempIds = "";
                                // A null Id marks a new activity. Its Code is copied into Id
                                // before AddEntity, so the row's key equals its code, and a later
                                // submission that carries that Id takes the Update branch instead.
                                if (tActivityAllLst[i].tActivityEntity.Id == null)//保存到表1
                                {

                                    tActivityAllLst[i].tActivityEntity.Id = tActivityAllLst[i].tActivityEntity.Code;
                                    // tempIds takes AddEntity's return value on insert and the
                                    // entity's own Id on update; either way it becomes the parent
                                    // key stamped on the sessions and tickets below.
                                    tempIds = tActivityManager.AddEntity(tActivityAllLst[i].tActivityEntity);
                                }
                                else
                                {//更新表1
                                    tActivityManager.Update(tActivityAllLst[i].tActivityEntity);
                                    tempIds = tActivityAllLst[i].tActivityEntity.Id.ToString();
                                }

                                // Builds the returned list: activities saved as "A1" then "A2"
                                // give "A1;A2". The separator is added only once Ids is non-empty,
                                // so there is no leading semicolon.
                                if (Ids != "")
                                    Ids += ";";
                                Ids += tempIds;

                                //保存表2
                                foreach (tActivitySessionEntity entity in tActivityAllLst[i].tActivitySessionList)
                                {
                                    // Every session, new or existing, is linked to the activity
                                    // just saved by overwriting ActivityID before it is written.
                                    entity.ActivityID = tempIds;
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionManager.Update(entity);
                                    }
                                }
                                //保存表4
                                foreach (tActivitySessionTicketEntity entity in tActivityAllLst[i].tActivityTicketList)
                                {
                                    // Tickets get the same activity link as sessions, and a new
                                    // ticket also takes its Code as its Id.
                                    entity.ActivityID = tempIds;
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionTicketManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionTicketManager.Update(entity);
                                    }
                                }
                            }
                            // The joined activity Ids become the return value only after every
                            // bundle has been saved.
                            Id = Ids;
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            // Commit is the last step in the try block, so an exception anywhere
                            // earlier, including while reading the status message, rolls back the
                            // whole graph.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back every activity, session and ticket written in this call;
                            // the exception is rethrown without being recorded.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            return Id;
        }

        /// <summary>
        /// Saves a venue-pricing graph in one business transaction: standalone activities first,
        /// then places, then each tActivitySessionRoom's session with its areas, tickets and seats,
        /// each as insert when Id is null (Id taken from Code) or update. The returned string joins
        /// the session Ids, not activity Ids, with semicolons. Areas and tickets are saved as
        /// given; no ActivityID is stamped on them here.
        /// </summary>
        public string AddAll(BaseUserInfo userInfo, List<tActivitySessionRoom> tActivityAllLst, List<tActivityEntity> tActivitylist, List<tPlaceAdminEntity> placelist, out string statusCode, out string statusMessage)
        {
            string Id = string.Empty;
            statusCode = String.Empty;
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
                            // The six managers created next share businessDbHelper, so activities,
                            // places, sessions, areas, tickets and seats all commit or roll back
                            // together.
                            businessDbHelper.BeginTransaction();
                            string Ids = "";
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            tActivitySessionManager tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            tActivitySessionTicketManager tActivitySessionTicketManager = new tActivitySessionTicketManager(businessDbHelper, userInfo);
                            tPlaceAdminManager tPlaceAdminManager = new tPlaceAdminManager(businessDbHelper, userInfo);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(businessDbHelper, userInfo);
                            // Activities are saved before any session so they already exist in the
                            // transaction when the sessions that belong to them are written.
                            foreach (var item in tActivitylist)//保存tactivity--保存场地价格的时候调用
                            {
                                if (item.Id == null)//保存到表1
                                {
                                    item.Id = item.Code;
                                    tActivityManager.AddEntity(item);
                                }
                                else
                                {//更新表1
                                    tActivityManager.Update(item);
                                }
                            }
                            foreach (var item in placelist)//保存场地--保存场地价格的时候调用
                            {
                                // Places follow the same rule as activities: no Id means insert
                                // with Code as Id, otherwise update.
                                if (item.Id == null)
                                {
                                    item.Id = item.Code;
                                    tPlaceAdminManager.AddEntity(item);
                                }
                                else
                                {
                                    tPlaceAdminManager.Update(item);
                                }
                            }
                            //遍历各个场次，展开数据保存场次、区域、票种和座位
                            for (int i = 0; i < tActivityAllLst.Count; i++)
                            {
                                // The same null-Id rule decides between inserting the session
                                // under its Code and updating it.
                                if (tActivityAllLst[i].tActivitySession.Id == null)
                                {
                                    tActivityAllLst[i].tActivitySession.Id = tActivityAllLst[i].tActivitySession.Code;
                                    tActivitySessionManager.AddEntity(tActivityAllLst[i].tActivitySession);
                                }
                                else
                                {
                                    tActivitySessionManager.Update(tActivityAllLst[i].tActivitySession);
                                }

                                if (Ids != "")
                                    Ids += ";";
                                // Read after the insert branch has copied Code into Id, so a new
                                // session contributes its Code here; sessions "S1" and "S2" give
                                // "S1;S2".
                                Ids += tActivityAllLst[i].tActivitySession.Id;

                                //保存区域
                                foreach (tActivitySessionAreaEntity entity in tActivityAllLst[i].SessionAreaList)
                                {
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionAreaManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionAreaManager.Update(entity);
                                    }
                                }
                                //保存表4
                                foreach (tActivitySessionTicketEntity entity in tActivityAllLst[i].SessionTicketList)
                                {
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionTicketManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionTicketManager.Update(entity);
                                    }
                                }
                                //保存座位：在线座位表和座位表各保存一份
                                foreach (tActivitySessionSeatEntity entity in tActivityAllLst[i].SessionSeatList)
                                {
                                    // Each new seat is written twice through one manager by
                                    // switching CurrentTableName: first to the
                                    // tActivitySessionSeatAll table, then to the
                                    // tActivitySessionSeat table. The manager keeps
                                    // CurrentTableName between calls, so each write sets it first
                                    // rather than relying on the value left by the previous seat.
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
                                        tActivitySessionSeatManager.AddEntity(entity);
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        tActivitySessionSeatManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        // Existing seats are updated in both tables in the same
                                        // order as inserts, so the two copies receive the same
                                        // values.
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatAllEntity.TableName;
                                        tActivitySessionSeatManager.Update(entity);
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        tActivitySessionSeatManager.Update(entity);
                                    }
                                }
                            }
                            // Session Ids, gathered across all rooms, become the return value.
                            Id = Ids;
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back everything this call wrote, including places and
                            // activities saved before the sessions, then rethrows without
                            // recording the exception.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            return Id;
        }

        /// <summary>
        /// Extends the previous overload with a list of in-use ticket records that are added first.
        /// Activities, places and sessions with their areas and tickets are then saved the same way
        /// in the same transaction. Seats differ: a new seat takes its Id from OnlineID instead of
        /// Code and is written only to the tActivitySessionSeat table.
        /// </summary>
        public string AddAll(BaseUserInfo userInfo, List<tActivitySessionRoom> tActivityAllLst, List<tActivityEntity> tActivitylist, List<tPlaceAdminEntity> placelist,List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst, out string statusCode, out string statusMessage)
        {
            string Id = string.Empty;
            statusCode = String.Empty;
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
                            string Ids = "";
                            tActivityManager tActivityManager = new tActivityManager(businessDbHelper, userInfo);
                            tActivitySessionManager tActivitySessionManager = new tActivitySessionManager(businessDbHelper, userInfo);
                            tActivitySessionTicketManager tActivitySessionTicketManager = new tActivitySessionTicketManager(businessDbHelper, userInfo);
                            tPlaceAdminManager tPlaceAdminManager = new tPlaceAdminManager(businessDbHelper, userInfo);
                            tActivitySessionAreaManager tActivitySessionAreaManager = new tActivitySessionAreaManager(businessDbHelper, userInfo);
                            tActivitySessionSeatManager tActivitySessionSeatManager = new tActivitySessionSeatManager(businessDbHelper, userInfo);
                            tActivitySessionTicketInUseManager tActivitySessionTicketInUseManager = new tActivitySessionTicketInUseManager(businessDbHelper, userInfo);
                            // Every in-use record is passed to Add with no null-Id check. These
                            // inserts share the transaction, so a later failure in this call rolls
                            // them back too.
                            foreach (var item in tActivitySessionTicketInUseEntityLst)//取消订单时保存使用状态为"0"的原票种在表11，以便恢复可数-重新排队
                            {
                                tActivitySessionTicketInUseManager.Add(item);
                            }
                            // From here on the flow matches the previous overload: activities,
                            // then places, then the sessions with their children.
                            foreach (var item in tActivitylist)//保存tactivity--保存场地价格的时候调用
                            {
                                if (item.Id == null)//保存到表1
                                {
                                    item.Id = item.Code;
                                    tActivityManager.AddEntity(item);
                                }
                                else
                                {//更新表1
                                    tActivityManager.Update(item);
                                }
                            }
                            foreach (var item in placelist)//保存场地--保存场地价格的时候调用
                            {
                                if (item.Id == null)
                                {
                                    item.Id = item.Code;
                                    tPlaceAdminManager.AddEntity(item);
                                }
                                else
                                {
                                    tPlaceAdminManager.Update(item);
                                }
                            }
                            //遍历各个场次，展开数据保存场次、区域、票种和座位
                            for (int i = 0; i < tActivityAllLst.Count; i++)
                            {
                                if (tActivityAllLst[i].tActivitySession.Id == null)
                                {
                                    tActivityAllLst[i].tActivitySession.Id = tActivityAllLst[i].tActivitySession.Code;
                                    tActivitySessionManager.AddEntity(tActivityAllLst[i].tActivitySession);
                                }
                                else
                                {
                                    tActivitySessionManager.Update(tActivityAllLst[i].tActivitySession);
                                }

                                if (Ids != "")
                                    Ids += ";";
                                // As before, the session's Id, which is its Code when it was just
                                // inserted, is appended with a ";" separator.
                                Ids += tActivityAllLst[i].tActivitySession.Id;

                                //保存区域
                                foreach (tActivitySessionAreaEntity entity in tActivityAllLst[i].SessionAreaList)
                                {
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionAreaManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionAreaManager.Update(entity);
                                    }
                                }
                                //保存表4
                                foreach (tActivitySessionTicketEntity entity in tActivityAllLst[i].SessionTicketList)
                                {
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为code
                                        entity.Id = entity.Code;
                                        tActivitySessionTicketManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionTicketManager.Update(entity);
                                    }
                                }
                                //保存座位表
                                foreach (tActivitySessionSeatEntity entity in tActivityAllLst[i].SessionSeatList)
                                {
                                    // A new seat's Id comes from OnlineID rather than Code, unlike
                                    // every other new entity in this file.
                                    if (entity.Id == null)
                                    {
                                        //此时id是空的，说明是第一次提交，需要ID赋值为OnlineID
                                        entity.Id = entity.OnlineID;
                                        // CurrentTableName is set before each seat write, so a
                                        // table name left on the shared manager by an earlier call
                                        // cannot redirect it; only the tActivitySessionSeat table
                                        // is written here.
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        tActivitySessionSeatManager.AddEntity(entity);
                                    }
                                    else
                                    {
                                        tActivitySessionSeatManager.CurrentTableName = tActivitySessionSeatEntity.TableName;
                                        tActivitySessionSeatManager.Update(entity);
                                    }
                                }
                            }
                            // The joined session Ids are returned, as in the previous overload.
                            Id = Ids;
                            statusCode = StatusCode.OK.ToString();
                            statusMessage = tActivityManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Rolls back the in-use records, activities, places and session graph
                            // together, then rethrows without recording the exception.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }

            return Id;
        }
    }
}
