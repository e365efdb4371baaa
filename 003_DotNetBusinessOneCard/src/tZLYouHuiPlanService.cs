/*
 * Exposes create, read, update and soft-delete operations on one business table as a WCF service,
 * each public method forwarding to a table manager, to the paging helper or, in the two save
 * methods, to raw statements and two child-table managers. Every call follows one shape: write a
 * debug start and a text log line, open a helper on the user-center database for audit and error
 * entries, open a second helper on the business database for the real work, then close both and
 * end the debug timing. Any exception is logged through the user-center helper and rethrown, so
 * callers see the failure and no result is returned. The batch and save methods wrap their
 * business-database work in a transaction, commit only after every step succeeds and roll back
 * otherwise. No state is shared between calls beyond three fields set when the instance is built.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>的业务逻辑类tZLYouHuiPlanService 的摘要说明
    /// 
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tZLYouHuiPlanService : MarshalByRefObject, ItZLYouHuiPlanService, ItZLYouHuiPlanServiceAuto
    {
        /// <summary>
        /// Label passed as the service name to every BaseLogManager entry and written into every
        /// text log line, so audit rows from this class can be filtered by it.
        /// </summary>
        private string serviceName = "tZLYouHuiPlan";

        /// <summary>
        /// Connection string for the user-center database, copied from BaseSystemInfo when the
        /// instance is created; a later change to BaseSystemInfo does not reach an instance that
        /// already exists. Every method opens its audit and error-logging helper with it.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// Connection string for the business database that holds the table, also copied once at
        /// construction and used to open the inner helper in every method.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// Has no setup, because each method creates, opens and closes its own pair of database
        /// helpers. The class derives from MarshalByRefObject, so it can also be reached by
        /// reference across application domains, and its ServiceBehavior attribute sends exception
        /// details back to WCF clients inside faults.
        /// </summary>
        public tZLYouHuiPlanService()
        {
        }

        #region 获取数据表　GetDataTable

        /// <summary>获取数据表01
        /// 
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName  + " in (" + String.Join(",", values) + ")");
			
            // The text log line above has already joined values, so a null array has thrown
            // ArgumentNullException before any database is touched. The table is created with the
            // entity's table name so the variable holds a named table before the query runs. It is
            // then replaced by the manager's result.
            DataTable dt = new DataTable(tZLYouHuiPlanEntity.TableName);
            // The user-center helper is opened first and closed last. Both the audit entry and the
            // exception logging in the inner catch write through it, so it must stay open for the
            // whole business-database step.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the business query runs, so the call is
                    // recorded even when the query later fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodInfo.GetCurrentMethod());

                    // A second helper, for the business database, is nested inside the first. The
                    // manager built on it performs the actual select, while the outer helper only
                    // records what happened.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // This overload takes no sort argument and always orders by the
                            // entity's sort-code field. For example, fieldName "Code" with values
                            // {"A1","B2"} asks the manager for rows whose Code is one of those two
                            // values.
                            dt = tZLYouHuiPlanManager.GetDataTable(fieldName, values, tZLYouHuiPlanEntity.FieldSortCode);
                            // The name is set again after the call because the manager returns its
                            // own table object. A DataTable without a name cannot be serialized,
                            // so naming it here keeps the result returnable to service callers
                            // whatever the manager named it.
                            dt.TableName = tZLYouHuiPlanEntity.TableName;

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // The error is logged through the still-open user-center helper and
                            // then rethrown. The finally block below closes the business helper on
                            // both the success and the failure path.
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // This catch also receives the exception rethrown by the inner catch, as well
                    // as failures from opening the user-center database or writing the audit
                    // entry, and logs whichever arrives before rethrowing.
                    throw ex;
                } finally {
                    // Close runs before the using statement disposes the helper. Closing is
                    // explicit here rather than left to disposal.
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            // EndDebug is reached only when no exception escaped, so failed calls leave a debug
            // start with no matching end.
            return dt;
        }

        /// <summary>获取数据表02
        /// 
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
						
            // A null or empty sort falls back to the sort-code field. For example, sort "" becomes
            // tZLYouHuiPlanEntity.FieldSortCode, while sort "Name DESC" is passed on unchanged.
            if (string.IsNullOrEmpty(sort)) {
                sort = tZLYouHuiPlanEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tZLYouHuiPlanEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // selectField and whereSql are passed to the manager exactly as
                            // received. A null selectField or whereSql reaches the manager as
                            // null; only sort is given a default above.
                            dt = tZLYouHuiPlanManager.GetDataTable(selectField, whereSql, sort);
                            dt.TableName = tZLYouHuiPlanEntity.TableName;

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>获取数据表03
        /// 
        /// </summary>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
						
            // Same default as overload 02: an empty or null sort is replaced by the sort-code
            // field before the query is built.
            if (string.IsNullOrEmpty(sort)) {
                sort = tZLYouHuiPlanEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(tZLYouHuiPlanEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Conditions come as key and value pairs rather than a raw where
                            // clause. The same list was turned into text by
                            // ConvertUtil.ParametersToString for the log line above.
                            dt = tZLYouHuiPlanManager.GetDataTable(selectField, parameters, sort);
                            dt.TableName = tZLYouHuiPlanEntity.TableName;

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        /// <summary>获取分页数据表01
        /// 
        /// </summary>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, 
            string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
						
            // Unlike overloads 02 and 03, this paged version does not default sort. Whatever the
            // caller passes, including null, goes straight to the paging helper.
            DataTable dt = new DataTable(tZLYouHuiPlanEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Paging is done by the static DbLogic helper rather than the table
                            // manager. It is given the table name and the id field along with the
                            // paging and filter arguments. It also fills recordCount, the total
                            // number of matching rows the caller needs for page counts, through
                            // the out parameter.
                            dt = DbLogic.GetDataTableByPage(dbHelper, out recordCount,
                                tZLYouHuiPlanEntity.TableName, tZLYouHuiPlanEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            dt.TableName = tZLYouHuiPlanEntity.TableName;
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return dt;
        }

        #endregion

        #region 获取实体 GetEntity

        /// <summary>取实体01
        /// 获取实体 Id：
        /// </summary>
        public tZLYouHuiPlanEntity GetEntity(BaseUserInfo userInfo, string id)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
			
            // Starts as null and is replaced only by the manager's result. When an exception
            // occurs nothing is returned at all, because the error is rethrown.
            tZLYouHuiPlanEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The lookup is by id alone. Whatever the manager returns for an id it
                            // cannot find is passed straight back to the caller.
                            entity = tZLYouHuiPlanManager.GetEntity(id);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                     userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }


        /// <summary>按编号取实体 GetEntityByCode
        /// 获取实体 Code：
        /// </summary>
        public tZLYouHuiPlanEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
			
            // Same flow as GetEntity but keyed on the code column. The audit entry above uses its
            // own label for this method.
            tZLYouHuiPlanEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The manager resolves the entity from the code value. No check on the
                            // result is made here before returning it.
                            entity = tZLYouHuiPlanManager.GetEntityByCode(code);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                     userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return entity;
        }

        /// <summary>按编号取实体 GetIdByCode
        /// 根据 Code：
        /// 获取 Id
        /// </summary>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
			
            // Defaults to an empty string and is overwritten by the manager's result when the
            // business query completes.
            string value = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Reads the id column of the row whose code column equals code. The
                            // key and the target column are both fixed to the entity's field
                            // names, so callers cannot choose another column.
                            value = tZLYouHuiPlanManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldCode, code), tZLYouHuiPlanEntity.FieldId);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>按编号取实体 GetNameByCode
        /// 根据 Code：
        /// 获取 Name
        /// </summary>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
			
            // Same pattern as GetIdByCode, but the column returned is the name column.
            string value = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Condition code equals the given value, target column is the name
                            // field. For example, code "A1" asks for the Name value of the row
                            // whose Code is "A1".
                            value = tZLYouHuiPlanManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldCode, code), tZLYouHuiPlanEntity.FieldName);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>按编号取实体 GetNameById
        /// 根据 Id：
        /// 获取 Name
        /// </summary>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
			
            // Mirrors GetNameByCode with the condition switched from the code column to the id
            // column.
            string value = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The parameter named Id is matched against the entity's id field. The
                            // result is the single value of the name field returned by the
                            // manager.
                            value = tZLYouHuiPlanManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldId, Id), tZLYouHuiPlanEntity.FieldName);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 获取属性 GetProperty

        /// <summary>获取属性01 GetProperty
        /// 根据条件： id
        /// 获取列：targetField
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
			
            // Generic single-value read: the id fixes the row, and targetField is any column name
            // the caller supplies, passed unchanged to the manager.
            string value = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The id is wrapped in a key and value pair on the id field so the
                            // same manager GetProperty overload serves GetIdByCode, GetNameByCode,
                            // GetNameById and this method.
                            value = tZLYouHuiPlanManager.GetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldId, id), targetField);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>获取属性02 GetProperty
        /// 根据条件：parameter
        /// 获取列：targetField
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
			
            // The text log line above calls parameter.Value.ToString(), so a pair whose value is
            // null throws NullReferenceException before any database is opened.
            string value = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The caller's single condition pair is handed over unchanged, so the
                            // key may name any column.
                            value = tZLYouHuiPlanManager.GetProperty(parameter, targetField);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>获取属性03 GetProperty
        /// 根据条件：parameters
        /// 获取列：targetField
        /// </summary>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
			
            // Several conditions may be combined here. They were logged above through
            // ConvertUtil.ParametersToString.
            string value = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The whole condition list and the target column go to the manager,
                            // which returns one value as a string.
                            value = tZLYouHuiPlanManager.GetProperty(parameters, targetField);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 设置属性 SetProperty

        /// <summary>设置属性01 SetProperty
        /// 根据 id：
		/// 设置列值(parameters)
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string id,
            List<KeyValuePair<string, object>> parameters)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
			
            // Holds the row count reported by the manager's SetProperty. Unlike the read methods,
            // no audit entry is written before the work; it is written only after the update
            // succeeds.
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The change description is built before SetProperty runs, so anything
                            // it reads from the stored row is read before the new values are
                            // written. Swapping these two lines would describe the row after the
                            // change.
                            string log = tZLYouHuiPlanManager.GetUpdateLog(id, parameters);
                            value = tZLYouHuiPlanManager.SetProperty(id, parameters);
                            // Written after the update so the audit trail records only updates
                            // that went through. The text includes the id and the change
                            // description built before the update.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>设置属性02 SetProperty
        /// 根据条件：whereParameter
		/// 设置列值(parameters)
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter,
            List<KeyValuePair<string, object>> parameters)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The single condition pair is first turned into one id by reading the
                            // id column. That id then drives the same log, update and audit steps
                            // as SetProperty01.
                            string id = tZLYouHuiPlanManager.GetProperty(whereParameter, tZLYouHuiPlanEntity.FieldId);
                            string log = tZLYouHuiPlanManager.GetUpdateLog(id, parameters);
                            value = tZLYouHuiPlanManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>设置属性03 SetProperty
        /// 根据条件：whereParameters
		/// 设置列值(parameters)
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            List<KeyValuePair<string, object>> parameters)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Every row matching the conditions contributes an id. An empty result
                            // skips the loop and the method returns 0.
                            var idList = tZLYouHuiPlanManager.GetProperties(whereParameters, tZLYouHuiPlanEntity.FieldId);
                            foreach (var id in idList)
                            {
                                var log = tZLYouHuiPlanManager.GetUpdateLog(id, parameters);
                                // Counts from each row are added together. For example, three
                                // matching ids each reporting 1 return 3. This loop runs without
                                // BeginTransaction, unlike overloads 04 and 05.
                                value += tZLYouHuiPlanManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>设置属性04 SetProperty
        /// 根据条件：name、values
		/// 更新：parameter
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, 
            KeyValuePair<string, object> parameter)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
			
            int value = 0;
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
                            // The transaction starts before the id lookup, so the read and all the
                            // updates below run inside it on the business helper.
                            dbHelper.BeginTransaction();
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Collects the id of every row whose name column holds one of the
                            // values. For example, name "Code" and values {"A1","B2"} give the ids
                            // of those two rows.
                            string[] ids = tZLYouHuiPlanManager.GetProperties(name, values, tZLYouHuiPlanEntity.FieldId);
                            foreach (var id in ids) {
                                var log = tZLYouHuiPlanManager.GetUpdateLog(id, parameter);
                                // This overload sets a single column, so the manager call takes
                                // one key and value pair instead of a list.
                                value += tZLYouHuiPlanManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens only after every row has been updated and audited. A
                            // failure on any row jumps to the catch and the rollback below.
                            dbHelper.CommitTransaction();
                        } catch (Exception ex) {
                            // Undoes the updates made so far in this call. Audit entries already
                            // written through the user-center helper are on a separate connection
                            // and are outside this transaction.
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>设置属性05 SetProperty
        /// 根据条件：name、values
		/// 更新：parameters
        /// </summary>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, 
            List<KeyValuePair<string, object>> parameters)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
			
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // id列数组
                            string[] ids = null;
                            // The column name is compared in lower case, so "Id", "ID" and "id"
                            // all skip the lookup. Any other name, such as "Code", is resolved to
                            // ids through the manager first.
                            if (name.ToLower() != "id") {
                                ids = tZLYouHuiPlanManager.GetProperties(name, values, tZLYouHuiPlanEntity.FieldId);
                            }
                            else {
								// When the condition is already the id column, the values are used
								// as ids directly. Each element is turned into a string and a null
								// element stays null. For example, {3, null, 5} becomes {"3",
								// null, "5"}.
								ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
							}
                            // Each id gets its own change description, update and audit entry, in
                            // the same order as SetProperty01. The counts accumulate in value.
                            foreach (var id in ids) {
                                var log = tZLYouHuiPlanManager.GetUpdateLog(id, parameters);
                                value += tZLYouHuiPlanManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            dbHelper.CommitTransaction();
                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>设置批量属性 SetBatchProperties
        /// 批量更新数据：
        /// 1、条件： ids 
        /// 2、对应更新： updateField 的值 updateValues
        /// </summary>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids)+ "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);

                            // The two arrays are paired by position, so their lengths must match.
                            // For example, three ids with two values is rejected here, before the
                            // transaction is opened and before any row is changed.
                            if (ids.Length != updateValues.Length) {
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            // The transaction begins only after the length check passes. The loop
                            // below then changes one row per id within it.
                            dbHelper.BeginTransaction();
                            var updateIndex = 0;
                            foreach (var id in ids) {
                                // The id at position i receives the value at position i. For
                                // example, ids {"7","9"} with values {"A","B"} set updateField to
                                // "A" on row 7 and to "B" on row 9.
                                var log = tZLYouHuiPlanManager.GetUpdateLog(id, new KeyValuePair<string, Object>(updateField, updateValues[updateIndex]));
								value += tZLYouHuiPlanManager.SetProperty(id, new KeyValuePair<string, Object>(updateField, updateValues[updateIndex]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // The index advances after each row so the next id is paired with
                                // the next value.
                                updateIndex++;
                            }
                            dbHelper.CommitTransaction();

                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>批量对应更新属性	SetBatchPropertiesByCode
        /// 批量对应更新数据：
        /// 1、条件： codes 
        /// 2、对应更新： updateField 的值 updateValues
        /// </summary>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
			
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);

                            dbHelper.BeginTransaction();
                            var updateIndex = 0;
                            foreach (var code in codes) {
								// Rows are addressed by code instead of id, and no change
								// description is read first. If updateValues is shorter than
								// codes, indexing it throws, and the catch rolls the transaction
								// back.
								value += tZLYouHuiPlanManager.SetProperty(new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldCode, code), new KeyValuePair<string, Object>(updateField, updateValues[updateIndex]));
						        // Because no change description is built, the audit text records
						        // the code, the column and the new value instead.
						        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[updateIndex]);
                                updateIndex++;
                            }
                            // Commit follows the last code, so either all the paired updates are
                            // kept or, after an exception, none are.
                            dbHelper.CommitTransaction();

                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }
        #endregion

        #region 获取属性数组 GetProperties

        /// <summary>获取属性数组01
        /// 条件： fieldName in values
        /// 获取列：targetField 
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
			
            string[] items;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Returns one string per matching row for the chosen column. For
                            // example, fieldName "Code", values {"A1","B2"}, targetField "Id" give
                            // the ids of those rows.
                            items = tZLYouHuiPlanManager.GetProperties(fieldName, values, targetField);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return items;
        }

        /// <summary>获取属性数组02
        /// 条件：whereParameters
		/// 获取列值数组：targetField
        /// </summary>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
			// 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
			
            string[] items;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodInfo.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Same as GetProperties01 except that the filter is a list of key and
                            // value pairs rather than one column with a set of values.
                            items = tZLYouHuiPlanManager.GetProperties(whereParameters, targetField);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return items;
        }

        #endregion

        #region 实体(增)新增保存 Add

        /// <summary>实体操作,新增实体
        /// 新增实体
        /// </summary>
        public string Add(BaseUserInfo userInfo, tZLYouHuiPlanEntity entity, out string statusCode, out string statusMessage)
        {
			//记录Debug日志
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

			//记录Log日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
						
			// The method starts from an empty result. statusCode is given an initial value here;
			// statusMessage is set only on success, since failures rethrow.
			string value = string.Empty;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // AddEntity returns the new row's id as a string. That string becomes
                            // the method's return value and goes into the audit text.
                            value = tZLYouHuiPlanManager.AddEntity(entity);
                            // The status code is the name of the OKAdd enum member, and the
                            // message text is looked up by the manager from that code.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tZLYouHuiPlanManager.GetStateMessage(statusCode);
                            // The audit entry is written only after the insert succeeded and
                            // carries the new id.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + value + ")");
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

			//记录Debug日志
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 实体(改)更新实体 Update

        /// <summary>实体操作,更新实体
        /// 更新实体
        /// </summary>
        public int Update(BaseUserInfo userInfo, tZLYouHuiPlanEntity entity, out string statusCode, out string statusMessage)
        {
			//记录Debug日志
			int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

			//记录Log日志
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
						
			int value = 0;
            statusCode = string.Empty;
            string log = string.Empty;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The change description is built from the entity before UpdateEntity
                            // writes it, so it is computed before the stored row changes.
                            log = tZLYouHuiPlanManager.GetUpdateLog(entity);
                            // value receives the count UpdateEntity reports, which the method
                            // returns to the caller.
                            value = tZLYouHuiPlanManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tZLYouHuiPlanManager.GetStateMessage(statusCode);
                            // entity.Id is read here for the audit text, after the update has
                            // already succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodInfo.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

			//记录Debug日志
			BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 删除（置删除标志）SetDeleted

        /// <summary>置删除状态01 SetDeleted
        /// 根据 Id：
        /// 将数据置为删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
			
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other delete by code, the audit entry is written before the
                    // business database is touched. It is recorded even if the delete step then
                    // fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", MethodInfo.GetCurrentMethod(), "Id（" + id + "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Marks one row by id, passing false as the second argument. The
                            // manager's return value is handed back as the result.
                            value = tZLYouHuiPlanManager.SetDeleted(id, false);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>置删除状态02 SetDeleted
        /// 根据条件：parameter
        /// 将数据置为删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
			
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit text repeats the condition key and value; a null value would
                    // already have thrown in the text log line above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the array-based
                            // SetDeleted overload of the manager can be used.
                            value = tZLYouHuiPlanManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>置删除状态03 SetDeleted
        /// 根据条件：parameters
        /// 将数据置为删除状态
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
			
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The audit entry with the textual form of the conditions is written before
                    // the delete is attempted.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The list is passed as is, together with false, to the manager's
                            // list-based SetDeleted.
                            value = tZLYouHuiPlanManager.SetDeleted(parameters, false);

                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>置删除状态（编号） SetDeletedByCode
        /// 根据 编号：
        /// 将数据置为删除状态
        /// </summary>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
			
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The code is wrapped as a one-element condition array on the code
                            // column, reusing the same manager overload as SetDeleted02.
                            value = tZLYouHuiPlanManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tZLYouHuiPlanEntity.FieldCode, code) });
                            // Here the audit entry follows the delete, so only a successful mark
                            // is recorded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodInfo.GetCurrentMethod(), "编号：" + code);
                        } catch (Exception ex) {
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region 批量操作 BatchAdd/Update/BatchSetDelete

        /// <summary>批量新增实体 BatchAdd
        /// 批量新增实体
        /// </summary>
        public string BatchAdd(BaseUserInfo userInfo, tZLYouHuiPlanEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			
            string value = string.Empty;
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
                            // One transaction covers every insert, so a failure on any entity
                            // rolls back all of them.
                            dbHelper.BeginTransaction();

                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            foreach (tZLYouHuiPlanEntity entity in entities)
                            {
                                // value is overwritten on each pass, so the method returns the id
                                // of the last inserted entity. For example, three entities return
                                // the third new id, and an empty array returns an empty string
                                // after an empty commit.
                                value = tZLYouHuiPlanManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodInfo.GetCurrentMethod(), "Id（" + value + "）");
                            }
                            // The OK status is set only after the whole loop finishes without an
                            // exception. It is set even when the array was empty.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tZLYouHuiPlanManager.GetStateMessage(statusCode);
                            // The commit follows the status assignment. If it throws, the catch
                            // rolls back and the status values never reach the caller.
                            dbHelper.CommitTransaction();
                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }
        
        /// <summary>批量更新实体 BatchUpdate
        /// 批量更新实体
        /// </summary>
        public int BatchUpdate(BaseUserInfo userInfo, tZLYouHuiPlanEntity[] entities, out string statusCode, out string statusMessage)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			
            int value = 0;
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

                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            foreach (tZLYouHuiPlanEntity entity in entities)
                            {
                                // Each entity's change description is read before its own update,
                                // within the open transaction.
                                var log = tZLYouHuiPlanManager.GetUpdateLog(entity);
                                // Unlike BatchAdd, counts are summed. For example, two entities
                                // each reporting 1 return 2.
                                value += tZLYouHuiPlanManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodInfo.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tZLYouHuiPlanManager.GetStateMessage(statusCode);
                            // The commit comes last; a failure in any entity's update undoes all
                            // of them through the rollback in the catch.
                            dbHelper.CommitTransaction();
                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                   // 记录错误日志
                   BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                   throw ex;
                } finally {
                    userCenterDbHelper.Close();
               }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>批量置删除状态（编号） BatchSetDelete
        /// 根据 ids：
        /// 将数据置为删除状态
        /// </summary>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + String.Join(",", ids));
			
            int value = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The transaction wraps one manager call that marks every id in the
                            // array.
                            dbHelper.BeginTransaction();
                            // The whole id array goes to the manager at once. The returned count
                            // is the method's result.
                            value = tZLYouHuiPlanManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();

                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        /// <summary>按编号批量置删除状态 BatchSetDeleteByCodes
        /// 根据 编号：
        /// 将数据置为删除状态
        /// </summary>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // 记录 Debug 日志
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());

            // 记录 Log 日志
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + String.Join(",", codes));
			
            int value = 0;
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
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // Codes are turned into ids before the transaction starts. For
                            // example, codes {"A1","B2"} give the ids of those rows, and those ids
                            // are then marked.
                            ids = tZLYouHuiPlanManager.GetProperties(tZLYouHuiPlanEntity.FieldCode, codes, tZLYouHuiPlanEntity.FieldId);
                            // Only the delete marking runs inside the transaction. The id lookup
                            // above ran before it began.
                            dbHelper.BeginTransaction();
                            value = tZLYouHuiPlanManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry lists the resolved ids rather than the codes, and is
                            // written only after the commit succeeded.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodInfo.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        } catch (Exception ex) {
                            dbHelper.RollbackTransaction();
                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        } finally {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                } catch (Exception ex) {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                } finally {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // 记录 Debug 日志
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return value;
        }

        #endregion

        #region  自定义扩展方法



        /// <summary>新增保存
        /// 新增保存
        /// </summary>
        public string SaveNew(BaseUserInfo userInfo, tZLYouHuiPlanEntity entity,
            List<tZLYouHuiPlanAllowTimesEntity> tZLYouHuiPlanAllowTimesEntityLst, List<tZLYouHuiPlanDetailEntity> tMoneyInChargeDetailEntityLst,
            out string statusCode, out string statusMessage)
        {
            string value = string.Empty;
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
                            // The new code is taken from Common.GetValidMaxCode on the table's
                            // Code column inside the open transaction, and assigned to the entity
                            // before insertion.
                            entity.Code = Common.GetValidMaxCode(dbHelper, "t_ZLYouHuiPlan","Code").ToString();
                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The parent row is inserted first because its new id is needed as the
                            // foreign key of every child row below.
                            value = tZLYouHuiPlanManager.AddEntity(entity);

                            foreach (tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity  in tZLYouHuiPlanAllowTimesEntityLst)
                            {
                                // The returned id string is converted to an integer and stored as
                                // the child's MainID, linking each allow-times row to the new
                                // parent.
                                tZLYouHuiPlanAllowTimesEntity.MainID  = ConvertUtil.ToInt32(value);
                                // A manager is built per child on the same business helper, so
                                // every child insert runs inside the same transaction as the
                                // parent.
                                tZLYouHuiPlanAllowTimesManager tZLYouHuiPlanAllowTimesManager = new tZLYouHuiPlanAllowTimesManager(dbHelper, userInfo);
                                tZLYouHuiPlanAllowTimesManager.AddEntity(tZLYouHuiPlanAllowTimesEntity);
                            }

                            foreach (tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity in tMoneyInChargeDetailEntityLst)
                            {
                                tZLYouHuiPlanDetailEntity.MainID  = ConvertUtil.ToInt32(value);
                                tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                                tZLYouHuiPlanDetailManager.AddEntity(tZLYouHuiPlanDetailEntity);
                            }

                            // The commit comes after the parent and both child lists are in, so
                            // either the whole plan is stored or none of it is.
                            dbHelper.CommitTransaction();
                            // The status is set only after the commit succeeded, and the new
                            // parent id is returned to the caller.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tZLYouHuiPlanManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + value + ")");
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();

                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                }
                catch (Exception ex)
                {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            return value;
        }



        /// <summary>新增保存
        /// 新增保存
        /// </summary>
        public string SaveNew2(BaseUserInfo userInfo, tZLYouHuiPlanEntity entity,
            List<tZLYouHuiPlanAllowTimesEntity> tZLYouHuiPlanAllowTimesEntityLst, List<tZLYouHuiPlanDetailEntity> tMoneyInChargeDetailEntityLst,
            out string statusCode, out string statusMessage)
        {
            string value = string.Empty;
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
                            // The existing detail and allow-times rows of this plan are removed
                            // first. For example, an entity with Id 12 removes every row whose
                            // MainID is 12, and both lists are then inserted again from the
                            // caller's data.
                            dbHelper.ExecuteNonQuery("delete from t_ZLYouHuiPlanDetail where MainID =" + entity.Id.ToString());
                            dbHelper.ExecuteNonQuery("delete from t_ZLYouHuiPlanAllowTimes where MainID =" + entity.Id.ToString());

                            tZLYouHuiPlanManager tZLYouHuiPlanManager = new tZLYouHuiPlanManager(dbHelper, userInfo);
                            // The parent row is updated in place, with its id unchanged, inside
                            // the same transaction as the deletes.
                            tZLYouHuiPlanManager.Update(entity);
                            foreach (tZLYouHuiPlanDetailEntity tZLYouHuiPlanDetailEntity in tMoneyInChargeDetailEntityLst)
                            {
                                // Children are linked with the existing entity id, not a newly
                                // generated one, because the parent row is updated rather than
                                // inserted.
                                tZLYouHuiPlanDetailEntity.MainID = entity.Id;
                                tZLYouHuiPlanDetailManager tZLYouHuiPlanDetailManager = new tZLYouHuiPlanDetailManager(dbHelper, userInfo);
                                tZLYouHuiPlanDetailManager.AddEntity(tZLYouHuiPlanDetailEntity);
                            }


                            foreach (tZLYouHuiPlanAllowTimesEntity tZLYouHuiPlanAllowTimesEntity in tZLYouHuiPlanAllowTimesEntityLst)
                            {
                                tZLYouHuiPlanAllowTimesEntity.MainID = entity.Id;
                                tZLYouHuiPlanAllowTimesManager tZLYouHuiPlanAllowTimesManager = new tZLYouHuiPlanAllowTimesManager(dbHelper, userInfo);
                                tZLYouHuiPlanAllowTimesManager.AddEntity(tZLYouHuiPlanAllowTimesEntity);
                            }
                            // The commit makes the deletes, the parent update and all re-inserted
                            // children take effect together. An exception before it rolls them all
                            // back.
                            dbHelper.CommitTransaction();

                            // An update status is reported here, unlike SaveNew, which reports an
                            // add status.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tZLYouHuiPlanManager.GetStateMessage(statusCode);
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodInfo.GetCurrentMethod(), "新增，Id（" + value + ")");
                        }
                        catch (Exception ex)
                        {
                            dbHelper.RollbackTransaction();

                            // 记录错误日志
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }

                    } // using IDbHelper

                }
                catch (Exception ex)
                {
                    // 记录错误日志
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }

            } // using IDbHelper

            // value is never assigned after its initial empty string, so this method returns an
            // empty string whenever it completes without an exception.
            return value;
        }


        #endregion
    }
}
