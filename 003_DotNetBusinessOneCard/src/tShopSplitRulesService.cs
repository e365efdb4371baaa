/*
 * Serves the tShopSplitRules table through WCF: reads of rows, single columns and pages, adds and
 * updates, column writes, soft deletes, and batch versions of these. Every public method follows
 * one path: take a start time, write a text log line, open the user-center database, open the
 * business database inside it, build a new tShopSplitRulesManager on the business helper, hand it
 * the work, then close both helpers in reverse order. The user-center connection carries only the
 * action log (BaseLogManager) and the exception log (BaseExceptionManager), while all table data
 * goes through the business connection. Calls share no state besides the readonly fields and
 * serviceName, so they need no order; several multi-row writers wrap their loop in a
 * business-database transaction, as noted on each method.
 */
using System;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tShopSplitRules
	/// </summary>
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public partial class tShopSplitRulesService : MarshalByRefObject, ItShopSplitRulesService, ItShopSplitRulesServiceAuto
	{
        /// <summary>
        /// Passed as the service label to every BaseLogManager.Instance.Add call and joined into
        /// the LogUtil text line of most methods (the first GetDataTable overload leaves it out);
        /// nothing in the class reassigns it, even though it is not readonly.
        /// </summary>
        private string serviceName = "tShopSplitRules";
        /// <summary>
        /// UserCenterDbConnection
        /// </summary>
        private readonly string UserCenterDbConnection = DotNet.Utilities.BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// BusinessDbConnection
        /// </summary>
        private readonly string BusinessDbConnection = DotNet.Utilities.BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">字段值集</param>
        /// <returns>数据表</returns>
		public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
		{
            // The int from StartDebug is held until EndDebug at the end, after both helpers are
            // closed; EndDebug is reached only on success, because every failure path rethrows
            // before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // String.Join throws ArgumentNullException when values is null, and a null userInfo
            // fails on RealName, so either input stops the call here before any connection is
            // opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // Placeholder carrying the entity's table name; on success it is always replaced by
            // the manager's table, and on failure the method throws instead of returning it.
            DataTable dt = new DataTable(tShopSplitRulesEntity.TableName);
            // The user-center helper is opened first and closed last, so it is still open when the
            // inner handler needs it to record a business-database failure.
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The access is recorded before the business query runs, so the action entry
                    // exists even when that query then fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    // The business helper lives entirely inside the user-center try block, so a
                    // failure in opening it is caught by both the inner and the outer handler in
                    // turn.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built for each call, bound to this open helper and
                            // to the caller's userInfo; it must not be kept past the using block,
                            // because the helper is closed in finally.
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The manager receives the condition column, the value set and the
                            // sort-code column as ordering; the text log above records the same
                            // request as "fieldName in (values)", and in this overload the caller
                            // cannot choose the sort.
                            dt = manager.GetDataTable(fieldName, values, tShopSplitRulesEntity.FieldSortCode);
                            // The name is set again because a DataTable with no TableName cannot
                            // be serialized, and this table goes back to the WCF client; this also
                            // fixes the name whatever the manager set.
                            dt.TableName = tShopSplitRulesEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // A business-side failure is written through the still-open
                            // user-center helper and rethrown; the outer handler catches the
                            // rethrown exception as well and calls LogException on it a second
                            // time before it leaves the method.
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close in finally runs on success and on failure alike, before the
                            // using statement disposes the helper.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in opening the user-center helper or writing the action
                    // entry, as well as anything rethrown from the business block.
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed only after the nested business helper has been closed and disposed,
                    // keeping the logging connection available to the whole business block.
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取分页数据,由于ORACLE分页采用ROWNUM，所以分页语句必须统一ORDER BY 排序，否者会出现两次查询结果不一
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询字段 eg.Id,Name,IsPublic,SortCode</param>
        /// <param name="whereSql">条件语句（不包含Where）eg.Id=1</param>
        /// <param name="sort">排序(不包含Order By) eg.SortCode,CreateOn DESC</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // selectField, whereSql and sort are joined verbatim into the text log, so a null
            // argument simply shows up as an empty segment.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to the sort-code column, e.g. sort "" becomes
            // FieldSortCode, which gives the stable ORDER BY the summary asks for; any non-empty
            // value passes through unchanged.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tShopSplitRulesEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tShopSplitRulesEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The suffix 02 in the action label tells this overload apart from the other
                    // GetDataTable entries in the action log.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // whereSql is passed on as text without the WHERE keyword, and a null
                            // selectField is passed as is, leaving the column choice to the
                            // manager.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // Same reset of the table name as in the first overload, so every
                            // GetDataTable result carries the entity table name.
                            dt.TableName = tShopSplitRulesEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取分页数据,由于ORACLE分页采用ROWNUM，所以分页语句必须统一ORDER BY 排序，否者会出现两次查询结果不一
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">匹配字段值Query集合</param>
        /// <param name="selectField">查询字段 eg.Id,Name,IsPublic,SortCode</param>
        /// <param name="sort">排序(不包含Order By) eg.SortCode,CreateOn DESC</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // ParametersToString turns the condition list into text for this log line only; the
            // manager still receives the list itself.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + parameters.ParametersToString() + "，排序：" + sort);
            // Same default as the whereSql overload: without a caller-supplied sort, rows come
            // back ordered by the sort-code column.
            if (String.IsNullOrEmpty(sort))
            {
                sort = tShopSplitRulesEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tShopSplitRulesEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Labelled 03 in the action log, matching the overload's number in the text
                    // log line above.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Conditions travel as key/value pairs rather than SQL text, unlike
                            // the whereSql overload; note the manager's argument order here is
                            // selectField, parameters, sort.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tShopSplitRulesEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        ///  获取分页数据,由于ORACLE分页采用ROWNUM，所以分页语句必须统一ORDER BY 排序，否者会出现两次查询结果不一
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序(不包含Order By) eg.SortCode,CreateOn DESC</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="selectField">查询字段 eg.Id,Name,IsPublic,SortCode</param>
        /// <param name="whereSql">条件语句（不包含Where）eg.Id=1</param>
        /// <param name="group">分组语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // sort has no default in this method, so the caller must pass the full ORDER BY list
            // the summary requires for stable paging.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodBase.GetCurrentMethod());
            // Only pageIndex is written to the text log; pageSize and group do not appear in it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            DataTable dt = new DataTable(tShopSplitRulesEntity.TableName);
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The page request is recorded before the query, like the other read methods.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // Paging goes through DbLogic directly instead of the manager, with
                            // the table name and the Id column as arguments; recordCount is
                            // assigned only by this call, and C# definite assignment is met
                            // because every other path out of the method throws.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tShopSplitRulesEntity.TableName, tShopSplitRulesEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // DbLogic's table is renamed the same way as the GetDataTable results
                            // so the client always gets the entity table name.
                            dt.TableName = tShopSplitRulesEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键值</param>
        /// <returns>实体</returns>
		public tShopSplitRulesEntity GetEntity(BaseUserInfo userInfo, string id)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the requested id is logged; the returned entity is not described in any log
            // entry.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // Stays null until the manager answers; whatever GetEntity yields for an unknown id is
            // returned to the caller as it is.
            tShopSplitRulesEntity entity = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Lookup is by primary key on the business helper, with no
                            // transaction, since nothing is written.
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>
        ///  获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">唯一编号</param>
        /// <returns>实体</returns>
		public tShopSplitRulesEntity GetEntityByCode(BaseUserInfo userInfo, string code)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log names this method directly rather than by a numbered label.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            tShopSplitRulesEntity entity = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The action label marks this as the by-code lookup, distinct from the by-key
                    // GetEntity entries.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Lookup is on the code column rather than the key; the manager's
                            // GetEntityByCode decides the result when several rows, or none, share
                            // the code.
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }

         /// <summary>
        ///  根据编码查询主键
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">必填</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The code is the only input logged; the resolved Id is not written to either log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Left unassigned here; definite assignment holds because the only normal exit passes
            // through the GetProperty call that sets it.
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The condition is Code = code and the column read back is Id, so for
                            // a code such as "A01" the caller gets the key string stored on the
                            // matching row.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldCode, code), tShopSplitRulesEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

         /// <summary>
        ///  根据编码查询名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">必填</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Same pattern as GetIdByCode: the string is assigned only on the successful path.
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Same Code = code condition as GetIdByCode, but the Name column is
                            // returned instead of Id.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldCode, code), tShopSplitRulesEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        ///  根据主键获取名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            // Assigned only by the manager call below; failures leave the method by rethrow.
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The condition uses the Id column with the caller's Id argument, and
                            // the target column is Name.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldId, Id), tShopSplitRulesEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据id 查找属性值列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">条件id</param>
        /// <param name="targetField">列名</param>
        /// <returns>获取属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition Id and the requested column name go into the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // targetField can be any column the caller names; the condition is
                            // fixed to the Id column, so one key gives one property value.
                            result = manager.GetProperty(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

         /// <summary>
        /// 根据条件 查找属性值列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null, so
            // a condition with a null value fails here before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Numbered 02 in the action log to separate it from the Id-based and
                    // list-based GetProperty overloads.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The caller's single condition goes to the manager unchanged, so the
                            // condition column is not limited to Id or Code.
                            result = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件 查找属性值列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">列名</param>
        /// <returns>属性值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The whole condition list and the target column are written to the text log before
            // any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + parameters.ParametersToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // All pairs in the list reach the manager together; how they are
                            // combined into one condition is left to the manager.
                            result = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据id 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">条件Id</param>
        /// <param name="parameters">属性值集</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + parameters.ParametersToString());
            // Starts at zero and is replaced by the manager's affected-row count.
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Unlike the read methods, no action entry is written at this point; it
                    // follows the update so it can carry the change description.
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so whatever it reads from the
                            // row still holds the values prior to this update; swapping the two
                            // calls would describe the row after the change.
                            string logs = manager.GetUpdateLog(id, parameters);
                            // Runs without a transaction; the returned count is whatever the
                            // manager reports for this Id.
                            result = manager.SetProperty(id, parameters);
                            // Written only after a successful update; if SetProperty throws, the
                            // user-center log gets the exception entry but no action entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logs);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件集</param>
        /// <param name="parameters">属性值集</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both the condition and the new values are logged as text through ParametersToString
            // before any database work.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + whereParameter.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The single condition is first resolved to one Id string through
                            // GetProperty, and every later step works on that Id, so the rest of
                            // the update matches the Id-based overload.
                            string id = manager.GetProperty(whereParameter, tShopSplitRulesEntity.FieldId);
                            // The change description is taken for the resolved Id before the
                            // write, for the same reason as in the Id-based overload.
                            string logs = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // The action entry shows the resolved Id, not the original condition.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logs);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件集</param>
        /// <param name="parameters">属性值集</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + whereParameters.ParametersToString() + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Every Id that meets the condition list is collected first, then each
                            // is updated on its own.
                            string[] ids = manager.GetProperties(whereParameters, tShopSplitRulesEntity.FieldId);
                            // No transaction surrounds this loop: if an update throws midway, rows
                            // already updated keep their new values and the exception propagates;
                            // when no Id matches, the loop body never runs and 0 is returned.
                            foreach (string id in ids)
                            {
                                string logs = manager.GetUpdateLog(id, parameters);
                                // result sums the per-row counts, e.g. three Ids each reporting 1
                                // give 3.
                                result += manager.SetProperty(id, parameters);
                                // One action entry per Id, written right after that Id's update,
                                // so entries exist exactly for the rows updated before any
                                // failure.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logs);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">属性值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // values is joined into the text log, so a null array throws ArgumentNullException
            // here before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + parameter.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the Ids are looked up, so the lookup
                            // and every update run after BeginTransaction on the same helper the
                            // manager is built on, and a failure rolls all of them back together.
                            businessDbHelper.BeginTransaction();
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // name is the condition column and values its accepted values; the Id
                            // column of the matching rows is returned to drive the loop.
                            string[] ids = manager.GetProperties(name, values, tShopSplitRulesEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // The single-pair overloads of GetUpdateLog and SetProperty are
                                // used because this method changes one column.
                                string logs = manager.GetUpdateLog(id, parameter);
                                // result accumulates across the loop and is returned only if the
                                // commit below succeeds.
                                result += manager.SetProperty(id, parameter);
                                // These action entries go through the user-center helper, outside
                                // the business transaction, so a rollback leaves them in place
                                // while the rows revert.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logs);
                            }
                            // Committed only after every Id has been updated and logged.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes first, so none of the updates made so far are kept
                            // before the exception is logged and rethrown.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件列</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">属性值</param>
        /// <returns>影响行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Same logging as the single-pair overload; a null values array fails on String.Join
            // before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + parameters.ParametersToString() + "）");
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The whole sequence, including any Id lookup, runs after
                            // BeginTransaction so a failure rolls back every row already changed.
                            businessDbHelper.BeginTransaction();
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // A condition column named id in any letter case (e.g. "ID" or "Id")
                            // skips the lookup and treats values as the keys themselves, each
                            // converted with ToString and nulls kept as null; any other column is
                            // resolved to Ids through GetProperties.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tShopSplitRulesEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // On the id path each value is used as given, so a null entry passes a
                            // null id to GetUpdateLog and SetProperty, and an id with no row still
                            // goes through both calls.
                            foreach (string id in ids)
                            {
                                string logs = manager.GetUpdateLog(id, parameters);
                                // result adds up each row's count, e.g. values {5, 7} with each
                                // update reporting 1 give 2.
                                result += manager.SetProperty(id, parameters);
                                // Each action entry is written through the user-center helper
                                // right after its own update and is not undone by a rollback.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logs);
                            }
                            // Committed only after all updates, so the caller sees either every
                            // row changed or, on an exception, none.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolled back before logging the exception, so a failed batch leaves
                            // no updated rows in the business database.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置属性combine table
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id集合</param>
        /// <param name="updateField">对应列名</param>
        /// <param name="updateValues">更新的属性值</param>
        /// <returns>影响行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined into the text log, so a null ids or updateValues throws
            // ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + String.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // A start entry is written before validation or any update, so it appears even
                    // when the length check below rejects the call; per-Id entries follow inside
                    // the loop.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // ids and updateValues are paired by position, so their lengths must
                            // match; e.g. 3 ids with 2 values raise this exception before any
                            // update, while 2 ids with 2 values proceed.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exx = new Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here and then thrown inside the try, so
                                // the business handler and the outer handler each log it again on
                                // the way out.
                                BaseExceptionManager.LogException(userCenterDb, userInfo, exx);
                                throw exx;
                            }
                            // The transaction opens only after the lengths have been checked, and
                            // covers every per-Id update in the loop.
                            businessDbHelper.BeginTransaction();
                            // j walks updateValues in step with the foreach over ids, keeping each
                            // value matched to the id at the same position.
                            int j = 0;
                            foreach (string id in ids)
                            {
                                // For ids {"a","b"} and values {"1","2"}, row a gets updateField =
                                // "1" and row b gets "2"; each change description is taken before
                                // its own write.
                                string logs = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // The same single-pair SetProperty is used for every id, each time
                                // with only the value at position j.
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + logs);
                                j++;
                            }
                            // Reached only when every pair has been written; any exception in the
                            // loop rolls all of them back instead.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

         /// <summary>
        /// 按编码批量设置属性combine table
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号集</param>
        /// <param name="updateField">对应列名</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Codes and values are joined for the text log, so a null in either array fails here
            // before the transaction.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Unlike SetBatchProperties, the lengths are not compared first: more
                            // values than codes leaves the extra values unused, and fewer values
                            // makes updateValues[j] throw IndexOutOfRangeException, which rolls
                            // back every update made so far.
                            businessDbHelper.BeginTransaction();
                            // j pairs the code at each position with the value at the same
                            // position.
                            int j = 0;
                            foreach (string code in codes)
                            {
                                // Each code goes straight to the condition-based SetProperty
                                // without being resolved to an Id and without a GetUpdateLog call,
                                // so the action entry below records only the code, the column and
                                // the new value.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[j]);
                                j++;
                            }
                            // Committed after every code has been written.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 获取属性值列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件集</param>
        /// <param name="targetField">对应列名</param>
        /// <returns>值列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The condition column, its values and the target column are logged; a null values
            // array fails on String.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The manager gets the condition column, its value set and the column
                            // to return; SetProperty04 and BatchSetDeleteByCodes make the same
                            // call with the Id column to turn conditions into keys.
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件获取属性值列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件集合</param>
        /// <param name="targetField">对应字段</param>
        /// <returns>属性值列</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + whereParameters.ParametersToString() + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Condition-list variant of the lookup above; SetProperty03 makes the
                            // same manager call with the Id column to collect the rows it updates.
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">代码生成器数据库实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>返回主键</returns>
		public string Add(BaseUserInfo userInfo, tShopSplitRulesEntity entity, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // Holds the key returned for the new row; it stays empty only if the method throws, in
            // which case nothing is returned.
            string result = string.Empty;
            // statusMessage is not set here; C# definite assignment is met because it is assigned
            // on the one path that returns normally.
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // AddEntity's return value is treated as the new row's key: returned
                            // to the caller and written into the action entry.
                            result = manager.AddEntity(entity);
                            // The status code is the OKAdd enum name as text, and GetStateMessage
                            // turns that code into the message handed back through statusMessage.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert so the new Id can be included; a failed
                            // insert leaves only the exception entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">代码生成器数据库实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响行数</returns>
		public int Update(BaseUserInfo userInfo, tShopSplitRulesEntity entity, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            int result = 0;
            statusCode = string.Empty;
            // Receives the change description inside the try; it is used only for the action
            // entry.
            string updateLog = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The change description is taken before UpdateEntity, so it reflects
                            // the row as stored before this update.
                            updateLog = manager.GetUpdateLog(entity);
                            // Runs without a transaction; the affected-row count from the manager
                            // is returned as is.
                            result = manager.UpdateEntity(entity);
                            // Status and message are set only after UpdateEntity returns, so a
                            // thrown exception leaves the method with neither.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry combines entity.Id with the description taken before the
                            // write.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
		/// 设置删除状态
		/// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>		
		public int SetDeleted(BaseUserInfo userInfo, string id)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            // Set from the manager's count and returned as the affected-row count.
            int reslut = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The action entry, with the Id, is written before the business database is
                    // touched, so it exists even if the update then fails.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The manager receives the Id and the flag false; the method returns
                            // the manager's result unchanged.
                            reslut = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return reslut;
        }

        /// <summary>
		/// 设置删除状态
		/// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>		
		public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException for a null value; the same
            // expression is repeated in the action entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int reslut = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // As in the Id overload, the action entry is written before any
                    // business-database work.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The single condition is wrapped in a one-element array so it reaches
                            // the manager's condition-array overload.
                            reslut = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return reslut;
        }

        /// <summary>
		/// 设置删除状态
		/// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件集</param>
        /// <returns>影响行数</returns>		
		public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + parameters.ParametersToString());
            int reslut = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // The entire condition list is recorded before the business database is
                    // opened.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + parameters.ParametersToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The condition list is passed together with false, matching the
                            // argument pattern of the Id overload.
                            reslut = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return reslut;
        }

        /// <summary>
        /// 按编号批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">唯一编码</param>
        /// <returns>影响行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int reslut = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // The condition is built inline on the code column rather than the
                            // key, and goes through the same one-element-array overload as the
                            // single-condition SetDeleted.
                            reslut = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tShopSplitRulesEntity.FieldCode, code) });
                            // Unlike the other SetDeleted overloads, this entry is written after
                            // the update, so a failed delete leaves no action entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return reslut;
        }

        /// <summary>
        /// 批量添加实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tShopSplitRules实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>返回主键</returns>
		public string BatchAdd(BaseUserInfo userInfo, tShopSplitRulesEntity[] entities, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
            // Each AddEntity result overwrites this, so after the loop it holds only the last new
            // key; an empty entities array leaves it as the empty string.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // All inserts share one transaction; if any AddEntity throws, rows
                            // added before it are rolled back, although their action entries on
                            // the user-center helper remain.
                            businessDbHelper.BeginTransaction();
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // A null entities array throws inside the try, so it too passes
                            // through the rollback and both handlers.
                            foreach (tShopSplitRulesEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set after the loop, so the call reports OKAdd even for an empty
                            // array.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The status and message are prepared before the commit; if the commit
                            // throws, the method rethrows and the caller receives neither.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tShopSplitRules实体</param>
        /// <param name="statusCode">操作代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响行数</returns>
		public int BatchUpdate(BaseUserInfo userInfo, tShopSplitRulesEntity[] entities, out string statusCode, out string statusMessage)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            foreach (tShopSplitRulesEntity entity in entities)
                            {
                                // Each entity's change description is taken before its own update,
                                // so it reflects the stored row before that write.
                                string updateLog = manager.GetUpdateLog(entity);
                                // result sums the per-entity counts, e.g. 4 entities each updating
                                // one row give 4.
                                result += manager.UpdateEntity(entity);
                                // One action entry per entity, written through the user-center
                                // helper and not undone if a later entity fails and the batch
                                // rolls back.
                                BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // Set after every entity has been updated; an empty array still yields
                            // OKUpdate with a result of 0.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed only after the whole loop and the status assignment have
                            // succeeded.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
		/// 批量设置删除状态
		/// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键集</param>
        /// <returns>影响行数</returns>		
		public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
		{
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null ids array throws ArgumentNullException on String.Join before any connection
            // is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
            int reslut = 0;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    // Logged before the business work, with all requested Ids, so the entry exists
                    // even when the delete fails and is rolled back.
                    BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // A transaction around a single manager call, so whatever that call
                            // does across the Id set is committed or rolled back as one unit.
                            businessDbHelper.BeginTransaction();
                            // The Id-array overload receives the ids and false, the same flag used
                            // by the single-Id SetDeleted.
                            reslut = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return reslut;
        }

        /// <summary>
        /// 按编号批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号集</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
            int reslut = 0;
            string[] ids = null;
            using (IDbHelper userCenterDb = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDb.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            tShopSplitRulesManager manager = new tShopSplitRulesManager(businessDbHelper, userInfo);
                            // Codes are resolved to Ids before the transaction begins, so the
                            // lookup runs outside it and only the delete is covered.
                            ids = manager.GetProperties(tShopSplitRulesEntity.FieldCode, codes, tShopSplitRulesEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // Uses the same Id-array overload as BatchSetDelete, now fed with the
                            // Ids resolved from the codes.
                            reslut = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit with the resolved Ids, not the codes
                            // supplied, so a rolled-back delete leaves no action entry.
                            BaseLogManager.Instance.Add(userCenterDb, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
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
                    BaseExceptionManager.LogException(userCenterDb, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDb.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return reslut;
        }
	}
}
