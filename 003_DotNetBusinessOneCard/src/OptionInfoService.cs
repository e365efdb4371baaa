/*
 * Serves OptionInfo records over WCF: table and paged queries, single-value and column lookups,
 * field updates, adds, updates and soft deletes. Every public method runs one frame. It calls
 * StartDebug, writes a text log line, opens a user-center helper and then a business helper inside
 * it, and does the data work through an OptionInfoManager on the business helper (DbLogic for
 * paging). It then writes an operation entry through BaseLogManager on the user-center helper,
 * closes both helpers in finally blocks and calls EndDebug. Calls share only three instance
 * fields. Reads record their entry before the work and most writes after it, and all batch writes
 * run inside a business transaction.
 */
using System;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IncludeExceptionDetailInFaults makes WCF put exception details into the faults it sends to
    /// callers. Every method here rethrows what it catches, so database errors reach clients in
    /// that form. Deriving from MarshalByRefObject also lets an instance be used by reference
    /// across application-domain boundaries.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class OptionInfoService : MarshalByRefObject, IOptionInfoService, IOptionInfoServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "OptionInfo";
        /// <summary>
        /// 服务方法连接，修改这里
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when an instance is constructed,
        /// so an instance keeps the values it saw then. The helper kinds come from the matching
        /// BaseSystemInfo DbType settings, read again on every call. The serviceName value above is
        /// the service label in every BaseLogManager entry and in most text log lines, and nothing
        /// here reassigns it.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="fieldName">列</param>
        /// <param name="values">值数组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a value that is handed back to EndDebug at the end of the method.
            // Every catch below rethrows, so EndDebug runs only when the call succeeds and a
            // failed call never reaches it. The same pairing opens and closes every method in this
            // class.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// The text log is built before any connection opens. A null userInfo or a null values
			// array therefore fails here with NullReferenceException or ArgumentNullException, and
			// nothing reaches the database. Example: fieldName Code with values {"A","B"} logs the
			// condition as Code in (A,B).
			LogUtil.WriteLog(" User: " + userInfo.RealName +"，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            DataTable dataTable = new DataTable(OptionInfoEntity.TableName);
            // The user-center helper wraps everything: it is opened first and closed last, and the
            // business helper is created and opened inside its try block. Each helper's finally
            // calls Close before its using block disposes it. An exception in the business work
            // therefore still closes the business helper first and the user-center one after it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The operation entry is written before the business query, so it is recorded
                    // even when the query later fails. A failure here aborts the call before the
                    // business helper is even created.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // The cast to object[] reuses the caller's string array through
                                // array covariance rather than copying it. This overload has no
                                // sort parameter, so rows are always requested in FieldSortCode
                                // order.
                                dataTable = manager.GetDataTable(fieldName, (object[])values, OptionInfoEntity.FieldSortCode);
                                // Renaming after the call gives the returned table
                                // OptionInfoEntity.TableName, whatever name the manager's table
                                // had. Every query method in this class names its result the same
                                // way.
                                dataTable.TableName = OptionInfoEntity.TableName;
                                
                        }
                        catch (Exception ex)
                        {
                            // The inner catch logs through the user-center helper, which is still
                            // open at this point, and then rethrows. The rethrown exception passes
                            // through the business finally and then reaches the outer catch.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Close runs whether the manager call succeeded or threw, and always
                            // before the user-center helper is closed in the outer finally.
                            businessDb.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch also receives exceptions already logged and rethrown by the inner
                    // catch, so those are passed to LogException a second time. On its own it
                    // handles failures in opening the user-center helper, writing the operation
                    // entry or creating the business helper.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // This runs after the inner using has disposed the business helper, so the
                    // user-center connection is the last resource released.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">筛选的字段</param>
        /// <param name="whereSql">where条件语句的</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// String concatenation turns a null selectField, whereSql or sort into empty text, so
			// optional arguments left at null log as blanks instead of failing. The sort logged is
			// the caller's value, before the default below is applied.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // A null or empty sort falls back to FieldSortCode, so sort = "" and sort = null both
            // order by that column. Any other text is passed on unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = OptionInfoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(OptionInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Each GetDataTable overload uses its own entry label, so the three variants
                    // can be told apart in the operation log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // selectField and whereSql go to the manager exactly as received,
                                // null included, together with the possibly defaulted sort.
                                dataTable = manager.GetDataTable(selectField, whereSql, sort);
                                dataTable.TableName = OptionInfoEntity.TableName;
                                
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="selectField">筛选的字段</param>
        /// <param name="parameters">删选的参数</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// ConvertUtil.ParametersToString renders the condition list for the text log only; the
			// list itself is what reaches the manager.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // This is the same default as the whereSql overload: a null or empty sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = OptionInfoEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(OptionInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // The manager takes selectField first and the parameter list
                                // second, the reverse of this method's own parameter order, with
                                // the defaulted sort last.
                                dataTable = manager.GetDataTable(selectField, parameters, sort);
                                dataTable.TableName = OptionInfoEntity.TableName;
                                
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="selectField">筛选的字段</param>
        /// <param name="whereSql">where条件语句的</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">第几页的当前页记录，从1开始</param>
        /// <param name="pageSize">每页记录量 ，小于0从页记录为10</param>
        /// <param name="recordCount">返回总记录数</param>
        /// <param name="group">分组表达式 ，为空将会查询全部</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null
            , string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// The text log records selectField, whereSql, sort and pageIndex, but not pageSize or
			// group.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(OptionInfoEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                
                                // Paging bypasses OptionInfoManager and calls DbLogic directly,
                                // passing the table name and FieldId as the key column. The out
                                // recordCount is assigned only by this call. The method still
                                // compiles because each catch rethrows, so every normal return
                                // passes through this assignment. Unlike the other query methods,
                                // sort gets no FieldSortCode default and is passed as given, null
                                // included.
                                dataTable = DbLogic.GetDataTableByPage(businessDb, out recordCount, OptionInfoEntity.TableName, OptionInfoEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                                dataTable.TableName = OptionInfoEntity.TableName;
                                
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return dataTable;
        }

        /// <summary>
        /// 取得OptionInfo实体类
        /// </summary>
        /// <param name="id">OptionInfo主键</param>
        /// <returns>OptionInfo实体类</returns>
        public OptionInfoEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // The local has the same name as its type. It stays null until the manager returns,
            // and whatever GetEntity yields for an unknown id is returned unchanged.
            OptionInfoEntity OptionInfoEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager OptionInfoManager = new OptionInfoManager(businessDb, userInfo);
                                // The entity comes from the business database only. The
                                // user-center helper serves here just for the operation entry and
                                // for exception logging.
                                OptionInfoEntity = OptionInfoManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return OptionInfoEntity;
        }

        /// <summary>
        /// This has the same frame as GetEntity, but the manager looks the record up by its code
        /// instead of its primary key. The result is passed back unchanged, null included.
        /// </summary>
        public OptionInfoEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            OptionInfoEntity OptionInfoEntity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager OptionInfoManager = new OptionInfoManager(businessDb, userInfo);
                                OptionInfoEntity = OptionInfoManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return OptionInfoEntity;
        }

        /// <summary>
        /// 根据编号获取主键
        /// </summary>
        /// <param name="code">编号值</param>
        /// <returns>主键值</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // value is assigned only on the success path. That is enough for the compiler because
            // every failure path rethrows.
            string value;

            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // The lookup is a single equality condition on FieldCode, with
                                // FieldId as the column to read. Example: code "A01" becomes
                                // FieldCode = "A01", and the method returns whatever GetProperty
                                // yields for it, normally that row's Id as text.
                                value = manager.GetProperty(new KeyValuePair<string, object>(OptionInfoEntity.FieldCode, code),
                                     OptionInfoEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return value;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>代码值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// targetField is a column name supplied by the caller. It appears in the log and is
			// passed to the manager as is.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // Builds the condition FieldId = id and reads targetField from the
                                // matching row, the mirror image of GetIdByCode. Example: id "42"
                                // with targetField FieldCode asks for that record's code.
                                value = manager.GetProperty(new KeyValuePair<string, object>(OptionInfoEntity.FieldId, id),
                                     targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return value;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="parameter">条件参数</param>
        /// <returns>代码值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// parameter.Value.ToString() is called while building the log line, so a pair whose
			// Value is null throws NullReferenceException before any connection opens. Callers
			// must pass a non-null value.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // The caller's single condition is forwarded unchanged, so the
                                // caller chooses both the filter column and the column read back.
                                value = manager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return value;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="parameters">条件参数</param>
        /// <returns>代码值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string value;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // The whole condition list is forwarded; this method itself does
                                // nothing to combine the conditions.
                                value = manager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return value;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">更新字段和值</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // rowsAffected starts at zero and takes the manager's count only on success. A failure
            // rethrows, so zero is never returned for a failed update.
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No operation entry is written up front. The entry for this update is written
                    // only after the update succeeds, together with its change description.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
							// GetUpdateLog runs before SetProperty, while the row still holds its
							// old values, so anything it reads from the row is the state before
							// the change.
							string log = manager.GetUpdateLog(id, parameters);
                            rowsAffected = manager.SetProperty(id, parameters);
							
                            // This entry is written only after the update returns, so a failed
                            // update leaves an exception entry but no operation entry. Its text
                            // pairs the id with the description gathered before the change.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodInfo.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                            
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">更新字段和值</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// The single-pair ParametersToString overload renders the where condition and the list
			// overload renders the updates, both for the text log only.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);


                                // Resolves whereParameter to one Id first. The description, the
                                // update and the entry are then all keyed on that id, not on
                                // whereParameter. Example: Code = "A01" resolves to a single Id,
                                // and only that Id is passed to SetProperty.
                                string id = manager.GetProperty(whereParameter, OptionInfoEntity.FieldId);
								
							    string log = manager.GetUpdateLog(id, parameters);
								
							    rowsAffected = manager.SetProperty(id, parameters);
								 
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">更新字段和值</param>
        /// <returns>更新记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // No BeginTransaction call is made in this overload, unlike the
                        // name-and-values overloads below. A failure partway through the loop
                        // therefore triggers no rollback in this method.
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);


                                // First collects the Id of every row matching whereParameters,
                                // then updates the rows one by one by id. With no matches the loop
                                // body never runs, no entry is written and 0 is returned.
                                string[] ids = manager.GetProperties(whereParameters, OptionInfoEntity.FieldId);
                                foreach (string id in ids)
                                {
								    string log = manager.GetUpdateLog(id, parameters);
                                    // Counts are summed over the ids. Example: three matching ids
                                    // that each report one changed row give rowsAffected = 3.
                                    rowsAffected += manager.SetProperty(id, parameters);
									
							        // One operation entry is written per id, right after that id's
							        // update, so entries for earlier ids remain even if a later
							        // update throws.
							        BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
								}
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="name">属性标识</param>
        /// <param name="values">属性值</param>
        /// <param name="parameter">设置参数</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// string.Join over the object array calls ToString on each element, so values {1, 2}
			// log as 1,2. A null values array throws ArgumentNullException here, before any
			// connection opens.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name +":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction is begun on the business helper before any lookup.
                            // The id search and every update below therefore share it, and they
                            // commit or roll back together.
                            businessDb.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);


                            // Finds the Id of every row whose name column holds one of values. The
                            // loop then applies the single pair parameter to each of those ids.
                            string[] ids = manager.GetProperties(name, values, OptionInfoEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                rowsAffected += manager.SetProperty(id, parameter);
									
							    // These entries go through userCenterDbHelper, on which no
							    // transaction is begun. A rollback on businessDb therefore does
							    // not remove entries already written for earlier ids.
							    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Commit happens once, after every id has been updated and logged. An
                            // exception anywhere before this line sends control to the rollback
                            // below instead.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback comes before LogException, so this call's business changes
                            // are undone before the failure is recorded and rethrown.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="name">属性标识</param>
        /// <param name="values">属性值</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>更新的记录数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // All lookups and updates of this overload run in one business
                            // transaction, committed once after the loop.
                            businessDb.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            string[] ids = null;
                            // A name of "id" in any letter case skips the lookup and treats values
                            // as the Ids themselves. Any other name is searched like the previous
                            // overload. Example: name "ID" with values {5, "a7", null} gives ids
                            // {"5", "a7", null} with no query. A null name throws
                            // NullReferenceException at ToLower.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, OptionInfoEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Either way, each id gets the same parameter list, its own pre-change
                            // description and its own entry, and the counts are summed.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                rowsAffected += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="ids">批量处理的对象</param>
        /// <param name="updateField">更改字段</param>
        /// <param name="updateValues">值</param>
        /// <returns>影响记录数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// Both arrays go through string.Join for the log before anything else. A null ids or
			// updateValues array therefore throws ArgumentNullException here, ahead of the length
			// check below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // A start entry is recorded before any validation or update, so it exists even
                    // for calls rejected by the length check. Per-row entries follow inside the
                    // loop.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            // 键值数组与更新值数组数量是否相等相等
                            if (ids.Length != updateValues.Length)
                            {
                                // 数量不符
                                Exception exception = new Exception("源键值数组与更新键值数组数量不符");
                                // The two arrays are paired by position, so their lengths must
                                // match. Example: three ids with two values are rejected with this
                                // exception before any transaction begins or any row changes.
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, exception);
                                throw exception;
                            }
                            businessDb.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. Example: ids
                            // {"a","b"} with updateValues {"1","2"} set updateField to "1" on a
                            // and "2" on b. The length check above keeps updateValues[i] in range.
                            int i = 0;
                            foreach (string id in ids)
                            {
								// Each row gets its own single-pair description, built before its
								// update and keyed on updateField with that row's value.
								string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // Counts are summed across rows. The same updateField is written
                                // for every id; only the value changes.
                                rowsAffected += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                i++;
                            }
                            // All the per-row updates commit together here, after the loop
                            // finishes.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return rowsAffected;
        }


        /// <summary>
        /// 按编号批量设置属性
        /// </summary>
        /// <param name="codes">编号数组</param>
        /// <param name="updateValues">对应编号的更新值数组</param>
        /// <param name="updateField">更改字段</param>
        /// <returns>影响记录数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            businessDb.BeginTransaction();
                            // Unlike SetBatchProperties there is no length check, yet codes and
                            // updateValues are still paired by position, so updateValues needs at
                            // least as many entries as codes. With three codes and two values, the
                            // third pass throws IndexOutOfRangeException and the transaction is
                            // rolled back. Values beyond codes.Length are ignored.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates by code directly, passing FieldCode = code as the where
                                // pair and the field pair as the update. There is no Id lookup and
                                // no pre-change description, and the returned counts are summed.
                                rowsAffected += manager.SetProperty(new KeyValuePair<string, object>(OptionInfoEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The entry text is built from the code, the field name and the
                                // new value, because no update description is gathered on this
                                // path.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodInfo.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // A single commit covers every code's update.
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);
            return rowsAffected;
        }



        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="fieldName">列</param>
        /// <param name="values">列值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);

            // Despite its name, this array holds the targetField values of the matching rows,
            // which are Ids only when targetField is FieldId.
            string[] ids;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // Returns targetField for each row whose fieldName column equals
                                // one of values. Example: fieldName FieldCode, values
                                // {"A01","A02"} and targetField FieldId give the Ids of those two
                                // codes. The cast reuses the string array without copying.
                                ids = manager.GetProperties(fieldName, (object[])values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return ids;
        }

        /// <summary>
        /// 获取列值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] ids;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodInfo.GetCurrentMethod());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // This works like the previous overload, but rows are selected by
                                // a condition list instead of one column's value set. The returned
                                // array again holds targetField values.
                                ids = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return ids;
        }




        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="entity">OptionInfo实体类</param>
        /// <returns>OptionInfo主键</returns>
        public string Add(BaseUserInfo userInfo, OptionInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// The text logs for Add and Update name only the method, not the entity's contents.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // key stays empty unless AddEntity returns. Failures rethrow, so a caller never
            // receives this initial value from a failed add.
            string key = string.Empty;
            // statusCode gets a value up front, but statusMessage is assigned only inside the
            // inner try. The method still compiles because every catch rethrows, so each normal
            // return passes through that assignment.
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                                // The new key comes from AddEntity; it is both returned and
                                // written into the operation entry below.
                                key = manager.AddEntity(entity);
                                // The status code is the OKAdd enum name as text, and the manager
                                // turns that text into the status message.
                                statusCode = StatusCode.OKAdd.ToString();
                                statusMessage = manager.GetStateMessage(statusCode);
								
                                // This is logged only after AddEntity and the status lookup
                                // succeed, so a failed add leaves just the exception entry.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodInfo.GetCurrentMethod(),
									"新增，Id（" + key + ")");
								
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return key;
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">OptionInfo实体类</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, OptionInfoEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
			
            int rowsAffected = 0;
            statusCode = string.Empty;
			// log is declared outside the try blocks but is filled and read only inside the inner
			// try.
			string log = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
							// The description is taken before UpdateEntity runs, so anything it
							// reads from the stored row is the version being replaced.
							log = manager.GetUpdateLog(entity);
                            rowsAffected = manager.UpdateEntity(entity);
                            // The status is OKUpdate whatever count UpdateEntity returns; a zero
                            // count still reports OKUpdate.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
							
							// The entry pairs the entity's Id with the pre-update description, and
							// it is written only after the update succeeds.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodInfo.GetCurrentMethod(), 
								"更新：Id（" + entity.Id.ToString() + "），" + log);
							
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 伪删除OptionInfo实体类
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Unlike most writes, this entry is written before the soft delete runs. It is
                    // therefore recorded even when the delete later fails or touches no row.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodInfo.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager OptionInfoManager = new OptionInfoManager(businessDb, userInfo);
                                // The single id is passed with false as the second argument, as
                                // the list and id-array soft-delete calls in this class also do.
                                rowsAffected = OptionInfoManager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 伪删除OptionInfo实体类
        /// </summary>
        /// <param name="parameter">删除的条件参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			// This has the same precondition as the single-pair GetProperty: parameter.Value must
			// not be null, because ToString is called on it here and again in the entry text
			// below.
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString() );
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodInfo.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager OptionInfoManager = new OptionInfoManager(businessDb, userInfo);
                                // The single pair is wrapped in a one-element array and sent to
                                // the array overload. That overload takes no second argument here,
                                // unlike the id and list calls.
                                rowsAffected = OptionInfoManager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 伪删除OptionInfo实体类
        /// </summary>
        /// <param name="parameters">删除的条件参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The whole condition list is rendered into the entry before the delete, so
                    // the entry records what was asked for rather than what matched.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodInfo.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager OptionInfoManager = new OptionInfoManager(businessDb, userInfo);
                                // Passes the list with false as the second argument and returns
                                // the manager's count unchanged.
                                rowsAffected = OptionInfoManager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }


        /// <summary>
        /// 伪删除OptionInfo实体类
        /// </summary>
        /// <param name="code">删除的编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                                businessDb.Open(BusinessDbConnection);
                                OptionInfoManager OptionInfoManager = new OptionInfoManager(businessDb, userInfo);
                                // Builds a one-element condition array, FieldCode = code, and uses
                                // the same array overload as the single-pair SetDeleted. Example:
                                // code "A01" soft-deletes by that condition, not through an Id
                                // lookup.
                                rowsAffected = OptionInfoManager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(
                                    OptionInfoEntity.FieldCode, code) });
                                // Here the entry is written after the delete returns, unlike the
                                // id and condition overloads, so a failed delete leaves no
                                // operation entry.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), 
                                    "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }



        /// <summary>
        /// 多实体新增
        /// </summary>
        /// <param name="entities">OptionInfo实体数组</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, OptionInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");
			
            // key is overwritten by each AddEntity, so the method returns the last entity's key.
            // An empty entities array returns string.Empty while still reporting OKAdd.
            string key = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // The transaction is begun before the manager is created, so every
                            // insert in the batch commits or rolls back as one.
                            businessDb.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            foreach (OptionInfoEntity entity in entities)
                            {
                                key = manager.AddEntity(entity);
                                // One entry is written per inserted entity. Like the other log
                                // writes here, it goes through the user-center helper, which has
                                // no transaction begun on it.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodInfo.GetCurrentMethod(),
									"Id（" + key + "）");
                               
                            }
                            // The status is set once for the whole batch, after every insert has
                            // succeeded and before the commit.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
							
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Any failing insert rolls back all earlier inserts of the batch
                            // before the exception is logged and rethrown. statusMessage need not
                            // be assigned on this path because the method throws.
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return key;
        }

        /// <summary>
        /// 批量实体更新
        /// </summary>
        /// <param name="entities">OptionInfo实体数组</param>
        /// <returns>影响的行数</returns>		
        public int BatchUpdate(BaseUserInfo userInfo, OptionInfoEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");
			
            int rowsAffected = 0;
            statusCode = string.Empty;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            // All updates run in one business transaction, begun here and
                            // committed after the loop.
                            businessDb.BeginTransaction();
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            foreach (OptionInfoEntity entity in entities)
                            {
								// Each entity's description is built before its own UpdateEntity
								// call, so it reflects that row before the change.
								string log = manager.GetUpdateLog(entity);
                                // Counts are summed: two entities reporting one row each return 2.
                                // An empty array returns 0 yet still reports OKUpdate.
                                rowsAffected += manager.UpdateEntity(entity);
								
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodInfo.GetCurrentMethod(), "Id："
									+ entity.Id + "，" + log);
								
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 批量置标识OptionInfo实体类
        /// </summary>
        /// <param name="ids">主键数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int rowsAffected = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The entry listing every id is written before the delete, so it exists even
                    // if the transaction later rolls back. A null ids array has already thrown at
                    // the text log above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            // A transaction wraps the single SetDeleted call over the whole array,
                            // so a failure inside it rolls back every change that call made.
                            businessDb.BeginTransaction();
                            rowsAffected = manager.SetDeleted(ids, false);
                            businessDb.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }

        /// <summary>
        /// 批量置标识OptionInfo实体类
        /// </summary>
        /// <param name="codes">编号数组</param>
        /// <returns>影响的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, System.Reflection.MethodInfo.GetCurrentMethod());
			LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
			
            int rowsAffected = 0;
            // ids is filled from the code lookup and then reused for both the delete and the entry
            // text.
            string[] ids = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    
                    using (IDbHelper businessDb = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDb.Open(BusinessDbConnection);
                            OptionInfoManager manager = new OptionInfoManager(businessDb, userInfo);
                            // Codes are turned into Ids before the transaction begins, passing the
                            // string array through array covariance. Example: codes {"A01","A02"}
                            // give the Ids of those records, which then go to the same SetDeleted
                            // call that BatchSetDelete uses.
                            ids = manager.GetProperties(OptionInfoEntity.FieldCode, codes, OptionInfoEntity.FieldId);
                            businessDb.BeginTransaction();
                            // The delete and its count are based on the resolved Ids, not on the
                            // codes the caller sent.
                            rowsAffected = manager.SetDeleted(ids, false);
                            businessDb.CommitTransaction();
                            
							// The entry is written after the commit and lists the resolved Ids
							// rather than the codes the caller sent.
							BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodInfo.GetCurrentMethod(), "Id："
									+ string.Join(",", ids));

                        }
                        catch (Exception ex)
                        {
                            businessDb.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            businessDb.Close();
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
            BaseBusinessLogic.EndDebug(System.Reflection.MethodInfo.GetCurrentMethod(), debugStartTime);

            return rowsAffected;
        }
    }
}
