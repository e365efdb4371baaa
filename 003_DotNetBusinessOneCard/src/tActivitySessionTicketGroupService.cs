/*
 * Reads, pages, updates, deletes and inserts rows of the tActivitySessionTicketGroup table, one
 * public method per operation. Each method except the paging one builds a
 * tActivitySessionTicketGroupManager on a freshly opened business-database helper; the paging one
 * calls DbLogic instead. Every call also opens a second helper on the user-center database. That
 * helper receives the audit entries written through BaseLogManager and the exception records
 * written through BaseExceptionManager. Each method writes a LogUtil text line and brackets its
 * work with BaseBusinessLogic.StartDebug and EndDebug. Both helpers are closed in finally blocks,
 * so no connection outlives a call, and several multi-row writers run their business-database
 * steps in a transaction on the inner helper only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;
using Newtonsoft.Json;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tActivitySessionTicketGroup
    /// 晚会专场关联票档
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tActivitySessionTicketGroupService : System.MarshalByRefObject, ItActivitySessionTicketGroupService, ItActivitySessionTicketGroupServiceAuto
    {
        /// <summary>
        /// 数据服务名称(节点名称)
        /// </summary>
        private string serviceName = "tActivitySessionTicketGroup";
        /// <summary>
        /// 数据库连接 UserCenter 数据库
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 数据库连接 业务数据库
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表01
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The returned timestamp is handed to EndDebug at the bottom of the method. EndDebug
            // sits after the using block, so it is reached only when no exception escapes; a
            // failed call skips it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // userInfo must be non-null because RealName is read here. The values array is joined
            // straight into the text, so a null array makes string.Join throw
            // ArgumentNullException before any connection is opened and outside every try block.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table named after the entity so the variable is definitely
            // assigned; on success it is replaced wholesale by the manager's result.
            DataTable returnDataTable = new DataTable(tActivitySessionTicketGroupEntity.TableName);
            // The user-center helper is opened first and closed last, because it carries the audit
            // entry and any exception records for everything done on the business helper nested
            // inside it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is added before the business query runs, so it is written
                    // even when the query later fails; read methods follow this order, while most
                    // single-row writers add their entry only after the change succeeds.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The filter reaches the manager as a column name plus a value array,
                            // which the log line above renders as "fieldName in (...)". Ordering
                            // is fixed to the entity's sort-code column in this overload; the
                            // caller cannot pick another.
                            returnDataTable = manager.GetDataTable(fieldName, values, tActivitySessionTicketGroupEntity.FieldSortCode);
                            // Renames the result to the entity's table name, so clients see the
                            // same TableName whatever name the manager's query produced.
                            returnDataTable.TableName = tActivitySessionTicketGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here, so the failure can be
                            // recorded before it is rethrown. The rethrown exception also passes
                            // through the outer catch below, which calls LogException again.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on success and on failure; the enclosing using then disposes
                            // the same helper.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures while opening the user-center connection or writing the
                    // audit entry, as well as everything rethrown by the inner catch.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only on success; the timing pairs with the StartDebug value taken at entry.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表02
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回DataTable字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Free-form variant: selectField, whereSql and sort are handed to the manager as plain
            // strings. Apart from the sort default below, they are not changed or checked here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // An empty or null sort falls back to the sort-code column. For example, sort = ""
            // becomes FieldSortCode, while "Name desc" is passed through untouched. The fallback
            // runs after logging, so the text log shows the caller's original value.
            if (String.IsNullOrEmpty(sort)) { sort = tActivitySessionTicketGroupEntity.FieldSortCode; }
            DataTable returnDataTable = new DataTable(tActivitySessionTicketGroupEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entry goes in before the business query, as in the first overload.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The arguments go positionally in the manager's order: fields, where
                            // text, sort. Keep that order if the signature changes.
                            returnDataTable = manager.GetDataTable(selectField, whereSql, sort);
                            // Same renaming as the first overload, so every GetDataTable overload
                            // returns a table with the entity's name.
                            returnDataTable.TableName = tActivitySessionTicketGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表03
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">返回DataTable字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same as the second overload except that the filter is a list of column/value pairs
            // rather than SQL text. ConvertUtil.ParametersToString renders the list only for the
            // log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as the second overload: a null or empty sort becomes the sort-code
            // column.
            if (String.IsNullOrEmpty(sort)) { sort = tActivitySessionTicketGroupEntity.FieldSortCode; }
            DataTable returnDataTable = new DataTable(tActivitySessionTicketGroupEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // selectField comes first and the parameter list second in the manager
                            // call, the reverse of this method's own parameter order; swapping
                            // them would pass a string where the list is expected and fail to
                            // compile.
                            returnDataTable = manager.GetDataTable(selectField, parameters, sort);
                            returnDataTable.TableName = tActivitySessionTicketGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 获取分页数据表01
        /// <summary>
        /// 获取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">返回DataTable字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组，默认为null</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // The only read that bypasses the manager. It calls DbLogic.GetDataTableByPage with
            // the helper, the entity's table name and Id field name, plus the caller's sort, page,
            // field, where and group values, and gets back one page and the total count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the second and third GetDataTable overloads, sort is not defaulted here, so a
            // null or empty sort is passed on as given. pageSize, the page size, is not written to
            // the log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable returnDataTable = new DataTable(tActivitySessionTicketGroupEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit label differs slightly from the XML summary (取 instead of 获取);
                    // searches of the audit log should use this exact text.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // recordCount is filled only by this call. Every other path out of the
                            // method is a rethrown exception, which is why the out parameter
                            // counts as definitely assigned.
                            returnDataTable = DbLogic.GetDataTableByPage(dbHelper,out recordCount, tActivitySessionTicketGroupEntity.TableName, tActivitySessionTicketGroupEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed for consistency with the non-paged reads.
                            returnDataTable.TableName = tActivitySessionTicketGroupEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnDataTable;
        }
        #endregion

        #region public tActivitySessionTicketGroupEntity GetEntity(BaseUserInfo userInfo, string id) 取实体01
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体类</returns>
        public tActivitySessionTicketGroupEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Looks up one entity by primary key and returns whatever the manager yields for id.
            // There is no null check here, so callers must handle a missing row in whatever form
            // the manager reports it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Initialised to null so the variable is definitely assigned before the try blocks.
            tActivitySessionTicketGroupEntity returnEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The manager instance is local to this call; nothing is cached
                            // between requests.
                            returnEntity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnEntity;
        }
        #endregion

        #region public tActivitySessionTicketGroupEntity GetEntityByCode(BaseUserInfo userInfo, string code) GetEntityByCode
        /// <summary>
        /// GetEntityByCode
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>实体类</returns>
        public tActivitySessionTicketGroupEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Mirrors GetEntity but keys on the code column through the manager's GetEntityByCode.
            // The returned entity is passed back without checks.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tActivitySessionTicketGroupEntity returnEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Audit entries for this call carry the label 按编号取实体, while the text log names
                    // the method itself.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            returnEntity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnEntity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 获取Id
        /// <summary>
        /// 获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its Id by asking the manager for the FieldId column of the row
            // whose FieldCode equals code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value: the only normal exit passes through the assignment in the
            // inner try, and every other path throws, which satisfies definite assignment.
            string returnString;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The condition is the single pair FieldCode = code, and the requested
                            // column is FieldId. GetNameByCode differs only in the requested
                            // column.
                            returnString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldCode, code), tActivitySessionTicketGroupEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 获取名称
        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same lookup as GetIdByCode, but with FieldName as the requested column, so the
            // result is the name stored for the given code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            string returnString;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Only the target column differs from GetIdByCode; the condition pair
                            // is built identically.
                            returnString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldCode, code), tActivitySessionTicketGroupEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 获取名称
        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Resolves a name by primary key: the condition pair is FieldId = Id and the requested
            // column is FieldName. It shares the audit label used by GetNameByCode, so the two are
            // told apart in the audit log only by the MethodBase recorded with each entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string returnString;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The parameter is named Id with a capital letter; it is used here as
                            // the value of the FieldId condition.
                            returnString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldId, Id), tActivitySessionTicketGroupEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取属性01
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>对应的属性列的值（如果有多条记录返回第一条记录的值）</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generic single-value read by primary key. targetField is passed to the manager as
            // the caller gave it, so the caller chooses which column comes back.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string returnString;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Builds the FieldId = id pair the same way GetNameById does, with the
                            // caller's column in place of FieldName.
                            returnString = manager.GetProperty(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取属性02
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>对应的属性列的值（如果有多条记录返回第一条记录的值）</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Generalises GetProperty01 to any single column/value condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() is evaluated while building the log text. A null Value
            // throws NullReferenceException here, before either database is opened and outside
            // every try block, so no exception record is written.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string returnString;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The condition pair is forwarded unchanged.
                            returnString = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取属性03
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>对应的属性列的值（如果有多条记录返回第一条记录的值）</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Accepts several conditions at once; ParametersToString renders the whole list for
            // the text log.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string returnString;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Hands the list straight to the manager's list-based GetProperty; how
                            // the conditions are combined is decided there.
                            returnString = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置属性01 根据id设置列的值
        /// <summary>
        /// 设置属性01 根据id设置列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the columns listed in parameters for the row with the given id and returns
            // the manager's affected-row count. There is no transaction; the update is a single
            // manager call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no audit entry is written on opening; the entry is
                    // added only after the update succeeds.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, so anything
                            // it reads from the row reflects the values as they were before this
                            // update. Moving it after the update would describe the new state
                            // instead.
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            returnInt = manager.SetProperty(id, parameters);
                            // Audit text combines the id with the description computed above. If
                            // SetProperty throws, this line is skipped and no audit entry exists
                            // for the attempt.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 设置属性02 根据条件设置列的值
        /// <summary>
        /// 设置属性02 根据条件设置列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 
        {
            // Updates the row found by one condition. The condition is first resolved to one Id,
            // then the same describe, update and audit sequence as the first overload runs for
            // that Id.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Only one Id is resolved here, whereas the third overload updates
                            // every Id returned by GetProperties. Whatever the manager returns for
                            // a condition with no match is passed unchanged to GetUpdateLog and
                            // SetProperty.
                            string id = manager.GetProperty(whereParameter, tActivitySessionTicketGroupEntity.FieldId);
                            string updateLog = manager.GetUpdateLog(id, parameters);
                            returnInt = manager.SetProperty(id, parameters);
                            // The audit entry is written only after the update returns, and it
                            // records the resolved Id rather than the original condition.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性03 根据条件设置列的值
        /// <summary>
        /// 设置属性03 根据条件设置列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves every Id matching the condition list and updates each one in turn, summing
            // the affected-row counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // All Ids are fetched before any update, so changes made inside the
                            // loop cannot alter which rows are visited, even if they touch the
                            // columns used in whereParameters.
                            string[] ids = manager.GetProperties(whereParameters, tActivitySessionTicketGroupEntity.FieldId);
                            // This overload starts no transaction, so rows updated before an
                            // exception are not rolled back by this method. For example, with
                            // three matching Ids where the second update throws, the first row
                            // keeps its change and the third is never reached.
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Accumulates per-row counts: three Ids each updating one row give
                                // 3, and an empty Id array leaves 0.
                                returnInt += manager.SetProperty(id, parameters);
                                // One audit entry per Id, written right after that Id's update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性04 根据条件设置 一列或多列的值
        /// <summary>
        /// 设置属性04 根据条件设置 一列或多列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Selects rows by the name column and the values array, then applies one column/value
            // pair to each. The lookup and all updates share one business-database transaction; in
            // the log text the values array is labelled as the condition and the pair as the
            // update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values is joined into the log text, so a null array throws before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Id lookup, so the lookup and every
                            // update run on the connection holding it. Commit happens only after
                            // the last row is updated.
                            dbHelper.BeginTransaction();
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The Ids are gathered once, up front, exactly as in the third
                            // overload.
                            string[] ids = manager.GetProperties(name, values, tActivitySessionTicketGroupEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // Uses the manager overloads that take a single KeyValuePair
                                // rather than a list.
                                string updateLog = manager.GetUpdateLog(id, parameter);
                                returnInt += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Reached only if every update in the loop returned normally.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback applies to the business helper only. The audit entries
                            // written inside the loop went through userCenterDbHelper, which is
                            // not part of this transaction.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性05 根据条件设置 一列或多列的值
        /// <summary>
        /// 设置属性05 根据条件设置 一列或多列的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Like SetProperty04, but applies a list of column/value pairs and skips the lookup
            // when the caller already supplies Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            string[] ids = null;
                            // Case-insensitive check on the column name: "Id", "ID" and "id" all
                            // take the direct path. A null name makes ToLower throw inside the
                            // try, so the just-begun transaction is rolled back.
                            if (name.ToLower() != "id")
                            {
                                // Lookup path: Ids of rows matching the name column and the values
                                // array are read under the open transaction.
                                ids = manager.GetProperties(name, values, tActivitySessionTicketGroupEntity.FieldId);
                            }
                            else
                            {
                                // Direct path: each value becomes an Id string, and null stays
                                // null; for example, values {5, "7", null} become {"5", "7",
                                // null}. No check is made that these Ids exist before they are
                                // updated.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }
                            foreach (string id in ids)
                            {
                                string updateLog = manager.GetUpdateLog(id, parameters);
                                // Sums the per-Id counts as in the other multi-row overloads.
                                returnInt += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commits the lookup and all updates together; audit entries already
                            // written are on the other helper.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">目标字段</param>
        /// <param name="updateValues">目标字段更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs the i-th Id with the i-th update value and writes each pair to updateField,
            // all in one transaction. For example, ids {A, B} with updateValues {x, y} set A's
            // column to x and B's to y, and the method returns the two counts summed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Writes a start-of-batch audit entry before any change, in addition to the
                    // one entry per updated row added in the loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Length check before the transaction begins. ids {A, B} with
                            // updateValues {x} throws here instead of reaching updateValues[1].
                            // The exception is recorded, then rethrown into the catch below.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Begun only after the arrays are known to line up.
                            dbHelper.BeginTransaction();
                            // Advanced at the bottom of the loop so it stays aligned with the
                            // foreach position over ids.
                            int updateIndex = 0;
                            foreach (string id in ids)
                            {
                                // The description and the update use pairs built from the same
                                // index, so the logged change matches the value actually written.
                                string updateLog = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[updateIndex]));
                                returnInt += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[updateIndex]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                updateIndex++;

                            }
                            // All pairs commit together; any failure in the loop rolls back every
                            // pair.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量对应更新根据编号
        /// <summary>
        /// 批量对应更新根据编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">目标编号</param>
        /// <param name="updateField">目标字段</param>
        /// <param name="updateValues">目标字段更新值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Same pairing as SetBatchProperties, but rows are addressed by code. Each update goes
            // straight through the manager's condition-based SetProperty without first resolving
            // Ids or building a change description.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int returnInt = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike SetBatchProperties, no start-of-batch audit entry is written; only
                    // per-code entries appear.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            dbHelper.BeginTransaction();
                            // There is no length check here. updateValues must have at least as
                            // many entries as codes, or updateValues[updateIndex] throws
                            // IndexOutOfRangeException and the catch rolls the transaction back.
                            // Entries beyond codes.Length are ignored.
                            int updateIndex = 0;
                            foreach (string code in codes)
                            {
                                // The condition is FieldCode = code. Whatever count the manager
                                // returns for each code is added as is.
                                returnInt += manager.SetProperty(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[updateIndex]));
                                // The audit text records the code, the field and the new value
                                // directly rather than a before-and-after description.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[updateIndex]);
                                updateIndex++;

                            }
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取列属性01
        /// <summary>
        /// 获取列属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">源属性名</param>
        /// <param name="values">源属性值s</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>目标属性值s</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of the rows picked by fieldName and the values array,
            // as the array the manager produces.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array throws in string.Join here, before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] returnStrings;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The same manager call that SetProperty04 and BatchSetDeleteByCodes
                            // use to collect Ids.
                            returnStrings = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStrings;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取列属性02
        /// <summary>
        /// 获取列属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标属性名</param>
        /// <returns>目标属性值s</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // Condition-list counterpart of GetProperties01; SetProperty03 uses the same manager
            // call to collect the Ids it updates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] returnStrings;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The list is forwarded without change; an empty or null list is
                            // handled, or not, by the manager.
                            returnStrings = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnStrings;
        }
        #endregion

		#region public string Add(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity entity, out string statusCode, out string statusMessage) 新增数据
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string Add(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the key string from the manager's AddEntity;
            // statusCode and statusMessage report the outcome.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            string returnString = string.Empty;
            // statusCode is preset because it is an out parameter. statusMessage is assigned only
            // inside the try, which compiles because every path that skips it ends in a throw.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The entity is handed to the manager as received; this method makes
                            // no changes to it first.
                            returnString = manager.AddEntity(entity);
                            // On success the status code is always StatusCode.OKAdd as text, and
                            // the manager looks up the message from that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Written after the insert, so the audit entry can carry the new key.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + returnString + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion
        
        #region public int Update(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity entity, out string statusCode, out string statusMessage) 更新数据
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回影响行数</returns>
        public int Update(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns the manager's affected-row count along with a status
            // code and message.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int returnValue = 0;
            statusCode = string.Empty;
            string updateLog = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Computed before UpdateEntity so it describes the stored row before
                            // the change. entity must be non-null, since entity.Id is also
                            // dereferenced for the audit text below.
                            updateLog = manager.GetUpdateLog(entity);
                            returnValue = manager.UpdateEntity(entity);
                            // Set unconditionally after the call, so the status is OKUpdate even
                            // when UpdateEntity reports zero affected rows.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode); 
                            // The audit line is written only after the update returned, and it
                            // combines the Id with the earlier description.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
        
        #region public int SetDeleted(BaseUserInfo userInfo, string id) 根据id设置删除状态
        /// <summary>
        /// 根据 Id 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Sets the deletion state of the row with the given id through the manager's
            // SetDeleted and returns its count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business connection opens, so it
                    // records the request even if the deletion then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            returnValue = manager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 根据条件设置删除状态
        /// <summary>
        /// 根据条件设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>int</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Wraps the single condition in a one-element array for the manager's SetDeleted. As
            // in GetProperty02, a null parameter.Value throws in this log line before any try
            // block runs.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // ToString on the value is evaluated again here for the audit text, still
                    // before the deletion.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // Uses the array overload of the manager's SetDeleted, which the
                            // code-based delete also uses.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 根据条件设置删除状态
        /// <summary>
        /// 根据条件设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>删除的记录数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // Passes the condition list to the manager unchanged. The same ParametersToString text
            // appears in both the text log and the audit entry.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry comes before the deletion, matching the other two SetDeleted
                    // overloads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            returnValue = manager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
        
        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号删除
        /// <summary>
        /// 按编号删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds the condition FieldCode = code and hands it to the manager's SetDeleted.
            // Unlike the Id and condition overloads, the audit entry is written only after the
            // deletion call returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper,userInfo);
                            // The same one-element array form as SetDeleted02, with the pair built
                            // here from the code column.
                            returnValue = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldCode, code) });
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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

        #region public string BatchAdd(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity[] entities, out string statusCode, out string statusMessage) 批量新增数据
        /// <summary>
        /// 批量新增数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in order inside one business transaction and returns only the
            // key of the last one added. For example, three entities yield the third key; an empty
            // array returns string.Empty while still reporting OKAdd.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            string returnString = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            foreach (tActivitySessionTicketGroupEntity entity in entities)
                            {
                                // Overwritten on each iteration, so earlier keys survive only in
                                // the per-entity audit entries.
                                returnString = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + returnString + "）");
                            }
                            // Set after the loop, so the success status is assigned only once
                            // every insert has returned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Commit comes after the status values are set. If the commit throws,
                            // the catch rolls back and the exception replaces the return.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes every insert of the batch on the business side; the
                            // per-entity audit entries were written on the other helper.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnString;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity[] entities, out string statusCode, out string statusMessage) 批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tActivitySessionTicketGroupEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity inside one transaction and sums the counts; entities touching 1,
            // 1 and 0 rows return 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int returnInt = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            foreach (tActivitySessionTicketGroupEntity entity in entities)
                            {
                                // Computed per entity, before that entity's update, so each
                                // description reflects the row as stored before this batch touched
                                // it.
                                string updateLog = manager.GetUpdateLog(entity);
                                returnInt += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);

                            }
                            // Set unconditionally once the loop completes, regardless of the
                            // summed count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception ex)
                        {
                            // Rolls back all updates made in the loop.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return returnInt;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量删除数据
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Ids</param>
        /// <returns>删除的记录数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Sets the deletion state for all ids in one manager call under a transaction. ids is
            // joined for the log and audit text, so a null array throws before any connection
            // opens.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int returnValue = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry listing every Id is written before the transaction begins,
                    // so it exists even if the deletion is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // The manager was built on this same dbHelper, so its SetDeleted call
                            // goes through the connection on which the transaction is begun here.
                            dbHelper.BeginTransaction();
                            returnValue =  manager.SetDeleted(ids);
                            // The count is returned only if the commit succeeds; otherwise the
                            // rethrown exception is the result.
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 批量根据code删除数据
        /// <summary>
        /// 批量根据code删除数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Translates codes to Ids, then deletes those Ids the way BatchSetDelete does. The
            // audit entry lists the resolved Ids, not the codes.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int returnValue = 0;
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tActivitySessionTicketGroupManager manager = new tActivitySessionTicketGroupManager(dbHelper, userInfo);
                            // This lookup runs before BeginTransaction, so it is not part of the
                            // transaction that covers the deletion.
                            ids = manager.GetProperties(tActivitySessionTicketGroupEntity.FieldCode, codes, tActivitySessionTicketGroupEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // Uses the same Id-array SetDeleted as BatchSetDelete.
                            returnValue = manager.SetDeleted(ids);
                            dbHelper.CommitTransaction();
                            // Written only after the commit, so a failed batch leaves no audit
                            // entry from this method.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back the deletion; the Id lookup above ran before the
                            // transaction began.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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

    }
}
