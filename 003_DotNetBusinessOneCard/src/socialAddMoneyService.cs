/*
 * Exposes read, update, add and soft-delete operations for socialAddMoney records as a WCF
 * service, with exception details sent to clients inside faults. Most methods follow one path.
 * They start a debug timer, write a text log line, and open a user-center connection that is used
 * only for the operation log and exception logs. They then open a separate business connection and
 * hand the data work to a socialAddMoneyManager built on it. The paged read calls DbLogic directly
 * instead. Both connections are closed in finally blocks and disposed by using. Nothing is kept
 * between calls except the service name and the two connection strings. The overloads that take a
 * column name with a value array, and the SetBatch and Batch methods, wrap their business work in
 * a transaction; the log writes stay outside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 团委加钱记录: 服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class socialAddMoneyService : MarshalByRefObject, IsocialAddMoneyService, IsocialAddMoneyServiceAuto
    {
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "socialAddMoney";
        // 配置连接字符串
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Both connection strings are copied from BaseSystemInfo when an instance is created. A
        /// change to those settings after construction is not seen by an instance that already
        /// exists.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">关键列名</param>
        /// <param name="values">关键列值数组</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug takes at the end. EndDebug is
            // reached only when no exception escapes, because every catch below rethrows.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // This line reads userInfo.RealName, so a null userInfo fails here at the latest.
            // string.Join throws ArgumentNullException when values is null, so a null array fails
            // before any connection opens. Example: fieldName Id and values {"3","8"} are logged
            // as Id in (3,8).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // A placeholder that carries the entity's table name. On success it is replaced by the
            // manager's table. It is never returned on failure, since every failure rethrows.
            var dt = new DataTable(socialAddMoneyEntity.TableName);
            // The user-center helper is opened first and closed last. It holds the access log and
            // receives exception logs, while the data itself goes through the business helper
            // nested inside it.
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Read calls record the access before the query runs, so an entry exists even
                    // when the query then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the business helper and the caller. It lives
                            // only for this call, and none of its state outlives the method.
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // This overload has no sort parameter, so the result is always ordered
                            // by FieldSortCode.
                            dt = manager.GetDataTable(fieldName, values, socialAddMoneyEntity.FieldSortCode);
                            // The name is applied after the call, so the returned table carries
                            // the entity's table name whatever name the manager gave it. A
                            // DataTable needs a non-empty name to be serialized into the reply.
                            dt.TableName = socialAddMoneyEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            // Business-side failures are logged through the user-center helper,
                            // which is still open at this point, and then rethrown to the outer
                            // catch.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // Runs on both success and failure. The using block then disposes the
                            // helper as well.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // This catch receives failures from opening or logging on the user-center
                    // side, and also the exceptions rethrown from the inner block. Those inner
                    // exceptions therefore pass through LogException a second time.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // Closed only after the inner block has finished, so the exception logging
                    // above can still use this connection.
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">查询返回列</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Every argument except userInfo is optional. A null selectField or whereSql is handed
            // to the manager unchanged, and the manager decides what null means.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // whereSql and selectField are written into the text log exactly as given, before any
            // validation.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, so the manager always receives a
            // non-empty sort. Example: sort "" becomes FieldSortCode, while "Id DESC" is kept as
            // is.
            if (string.IsNullOrEmpty(sort))
            {
                sort = socialAddMoneyEntity.FieldSortCode;
            }
            var dt = new DataTable(socialAddMoneyEntity.TableName);
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The numbered label tells this overload apart from the other two in the
                    // operation log, since all three share the same method name.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // it takes selectField first, then whereSql, then sort.
                            dt = manager.GetDataTable(selectField, whereSql, sort);
                            // The entity's name is applied again for the same serialization reason
                            // as in the first overload.
                            dt.TableName = socialAddMoneyEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数对集合</param>
        /// <param name="selectField">查询返回列</param>
        /// <param name="sort">排序</param>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the key/value pairs only for the log text.
            // The list itself is passed on unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same fallback as in the whereSql overload: an empty or null sort becomes
            // FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = socialAddMoneyEntity.FieldSortCode;
            }
            var dt = new DataTable(socialAddMoneyEntity.TableName);
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access log entry comes before the query, as in the other read overloads.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Here the manager receives the parameter list instead of a where
                            // string. selectField still comes first and sort last.
                            dt = manager.GetDataTable(selectField, parameters, sort);
                            // The entity's name is applied so the returned table can be
                            // serialized.
                            dt.TableName = socialAddMoneyEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return dt;
        }

        /// <summary>
        /// 获取数据表分页
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">输出总数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">大小</param>
        /// <param name="selectField">查询返回列"</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other table reads, sort gets no default here and goes to DbLogic exactly
            // as given, even when it is null or empty.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Only the page index is logged, not the page size or the group clause.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            var dt = new DataTable(socialAddMoneyEntity.TableName);

            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the paged query runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // This is the only read that does not go through
                            // socialAddMoneyManager. DbLogic.GetDataTableByPage receives the
                            // business helper, the table name and FieldId as key column directly.
                            // It fills recordCount with the overall count the query reports, not
                            // the number of rows on this page.
                            businessDbHelper.Open(BusinessDbConnection);
                            // 调用逻辑层方法
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, socialAddMoneyEntity.TableName
                                , socialAddMoneyEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // recordCount is assigned only inside the DbLogic call. Every path
                            // that skips it ends in a throw, which is what keeps the out parameter
                            // definitely assigned. A catch that swallowed the exception would have
                            // to assign recordCount itself.
                            dt.TableName = socialAddMoneyEntity.TableName;
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // On success dt holds one page of rows, while recordCount reports the overall count.
            return dt;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">关键字(主键)</param>
        public socialAddMoneyEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // The debug timer pairs with EndDebug at the end, which runs only on success.
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            // Stays null until the manager returns, and this method passes the manager's result
            // through as it is. The local shares its name with the entity type, which C# allows,
            // so static members such as FieldId can still be reached through that name.
            socialAddMoneyEntity socialAddMoneyEntity = null;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, so a failed lookup still leaves an access entry.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The id string goes to the manager untouched, with no trimming or
                            // null check here.
                            socialAddMoneyEntity = manager.GetEntity(id);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // Whatever the manager returned, including null, reaches the caller.
            return socialAddMoneyEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">唯一编码</param>
        public socialAddMoneyEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Note that the log text uses the method name here, while the other reads use numbered
            // labels.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);
            socialAddMoneyEntity socialAddMoneyEntity = null;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Same flow as GetEntity, but keyed by the code column through
                            // manager.GetEntityByCode.
                            socialAddMoneyEntity = manager.GetEntityByCode(code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return socialAddMoneyEntity;
        }

        /// <summary>
        /// 获取实体关键字
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");
            // Declared without a value. The return below compiles only because every path that
            // skips the assignment throws.
            string propertyValue;

            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the lookup; its label is plain log text
                    // with no effect on behaviour.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Builds the condition (FieldCode, code) and asks for FieldId.
                            // Example: code "A01" becomes the pair (FieldCode, "A01"), and the id
                            // of the matching row is returned as a string.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldCode, code), socialAddMoneyEntity.FieldId);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            // The value comes straight from the manager; a code with no match yields whatever the
            // manager returns for a miss.
            return propertyValue;
        }

        /// <summary>
        /// 获取实体名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");
            // Assigned only on the success path, like the other single-value lookups.
            string propertyValue;

            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup runs.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Same lookup as GetIdByCode, but the target column is FieldName, so
                            // the result is the row's name text.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldCode, code), socialAddMoneyEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }

        /// <summary>
        /// 获取实体名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">主键值</param>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");
            string propertyValue;

            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, under the same label text as GetNameByCode, so the
                    // two share entries in the operation log.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Matches on FieldId instead of FieldCode; otherwise this is the same
                            // as GetNameByCode.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldId, Id), socialAddMoneyEntity.FieldName);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="targetField">获取列</param>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // targetField is logged as given; the column name is not checked here before it
            // reaches the manager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);

            string propertyValue;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // targetField can be any column the caller names. GetNameById is this
                            // same call with targetField fixed to FieldName.
                            propertyValue = manager.GetProperty(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldId, id), targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">获取列</param>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null. A
            // null-valued condition therefore fails while logging, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);

            string propertyValue;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The pair is used as the match condition. For example, (FieldCode,
                            // "A01") with targetField FieldId is exactly what GetIdByCode builds.
                            propertyValue = manager.GetProperty(parameter, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数数组</param>
        /// <param name="targetField">获取列</param>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // All condition pairs are flattened into one log string.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);

            string propertyValue;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Several pairs form the condition; how they are combined is decided
                            // by the manager.
                            propertyValue = manager.GetProperty(parameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return propertyValue;
        }

        /// <summary>
        /// 更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">参数值数组</param>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id and the new values are logged before any connection is opened.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));

            // k takes the count returned by the manager and stays 0 only if no update call
            // completes, since failures throw instead of returning.
            int k = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write calls skip the up-front access log. The operation entry is written
                    // after the change so that it can carry the change description.
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // 调用逻辑层方法
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The change description is built before SetProperty runs, so any
                            // values it reads from the row are the ones from before the update.
                            string logInfo = manager.GetUpdateLog(id, parameters);
                            // No transaction is opened here, unlike the overloads that take a
                            // value array.
                            k = manager.SetProperty(id, parameters);
                            // Written only after a successful update. If SetProperty throws, no
                            // operation entry is made, only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + logInfo);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return k;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">源条件</param>
        /// <param name="parameters">参数集合</param>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter,
            List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the condition and the new values are rendered for the text log before any work
            // starts.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int k = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The condition is first reduced to a single id through GetProperty,
                            // and the update then goes by that id. If several rows match, only the
                            // one id GetProperty returns is updated. If none match, whatever
                            // GetProperty returns for a miss is passed on as the id.
                            string id = manager.GetProperty(whereParameter, socialAddMoneyEntity.FieldId);
                            // Built before the update, so the description reflects the row before
                            // the change.
                            string logInfo = manager.GetUpdateLog(id, parameters);
                            k = manager.SetProperty(id, parameters);
                            // The log records the resolved id rather than the original condition.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + logInfo);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return k;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">源条件列表</param>
        /// <param name="parameters">参数集合</param>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Condition pairs and update pairs are logged before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int k = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);

                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // GetProperties collects every id that matches the condition pairs,
                            // and each id is then described, updated and logged on its own.
                            string[] ids = manager.GetProperties(whereParameters, socialAddMoneyEntity.FieldId);
                            // An empty id array skips the loop, and k stays 0.
                            foreach (var id in ids)
                            {
                                string logInfo = manager.GetUpdateLog(id, parameters);
                                // k sums the per-id counts. Example: three matching ids that each
                                // return 1 give k = 3. No transaction wraps this loop; only the
                                // value-array overloads below begin one.
                                k += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return k;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">源键</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">参数键值</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The values are joined only for the log text; a null values array throws here before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");

            int k = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction covers the id lookup and every update on the
                            // business connection. The operation log entries go through the
                            // user-center helper and are not part of it.
                            businessDbHelper.BeginTransaction();
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // name is the column to match and values holds its accepted values.
                            // Example: name FieldCode with values {"A01","A02"} yields the ids of
                            // both rows.
                            string[] ids = manager.GetProperties(name, values, socialAddMoneyEntity.FieldId);
                            foreach (var id in ids)
                            {
                                // Each id gets the same single pair from parameter, and its
                                // description is built before the write.
                                string logInfo = manager.GetUpdateLog(id, parameter);
                                k += manager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                            }
                            // Committing after the loop means a failure on any id rolls back the
                            // earlier updates made in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // The rollback runs before the exception log, so the business
                            // transaction is ended even if logging then fails.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return k;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">源键</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数键值列表</param>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Same logging as the single-pair overload, with all update pairs rendered.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");

            int k = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction spans the lookup and all updates, as in the
                            // single-pair overload.
                            businessDbHelper.BeginTransaction();
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // ids is filled in one of two ways below.
                            string[] ids = null;
                            // Any casing of "id", such as "Id" or "ID", skips the lookup and
                            // treats values as ids directly. Any other name is resolved to ids
                            // through GetProperties. A null name throws at ToLower, inside the
                            // transaction, and is rolled back and logged like any other failure.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, socialAddMoneyEntity.FieldId);
                            else ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Example for the direct branch: name "Id" and values {5, "7", null}
                            // give ids {"5", "7", null}, and each is updated in turn, the null one
                            // included.
                            foreach (var id in ids)
                            {
                                string logInfo = manager.GetUpdateLog(id, parameters);
                                k += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                            }
                            // Committed only after every id has been updated and logged.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return k;
        }

        /// <summary>
        /// 批量设置
        /// （注：ids与values一一对应）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">设置对象ID数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新对应值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined only for the log text. A null ids or updateValues throws
            // here, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int k = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Unlike the other setters, this one writes a start entry before any work, and
                    // later one entry per id.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The length check runs before BeginTransaction, so a mismatch never
                            // starts a transaction.
                            if (ids.Length != updateValues.Length)
                            {
                                System.Exception exception = new System.Exception("源键值数组与更新键值数组数量不符");
                                // The mismatch is logged here. Because it is thrown inside the
                                // inner try, it is then caught and logged again by the inner and
                                // outer catch blocks.
                                BaseExceptionManager.LogException(dbHelper, userInfo, exception);
                                throw exception;
                            }
                            businessDbHelper.BeginTransaction();
                            // j walks updateValues in step with ids. Example: ids {"a","b"} with
                            // updateValues {"1","2"} set updateField to "1" on a and "2" on b. If
                            // each call returns 1, k ends at 2.
                            int j = 0;
                            foreach (var id in ids)
                            {
                                // The description for each id is built from its own pair before
                                // that id's update runs.
                                string logInfo = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                k += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[j]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + logInfo);
                                j += 1;
                            }
                            // Every pair is committed together, so a failure on any id undoes all
                            // the earlier ones in this call.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return k;
        }
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">code数组</param>
        /// <param name="updateField">属性字段</param>
        /// <param name="updateValues">属性值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Codes and values are joined only for the log text; a null array throws here, before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int returnValue = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // No access entry is written before the work. Entries are written per code
                    // inside the loop.
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // There is no length check here. When updateValues is shorter than
                            // codes, updateValues[j] throws IndexOutOfRangeException partway
                            // through and the whole batch rolls back. Values beyond the number of
                            // codes are ignored.
                            businessDbHelper.BeginTransaction();
                            int j = 0;
                            foreach (var code in codes)
                            {
                                // Updates go by code through the manager's condition form of
                                // SetProperty, so no id lookup and no change description are
                                // produced. returnValue sums the counts returned for each code.
                                returnValue += manager.SetProperty(new KeyValuePair<string, object>(socialAddMoneyEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[j]));
                                // The log records only the code, the field and the new value.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[j]);
                                j += 1;
                            }
                            // A single commit after the loop keeps all the per-code updates
                            // together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">原列名</param>
        /// <param name="values">原列值数组</param>
        /// <param name="targetField">获取列</param>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join needs a non-null values array; a null array throws before the connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] targetValues;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Example: fieldName FieldCode, values {"A01","A02"} and targetField
                            // FieldId give the ids of those rows. The order and any duplicates are
                            // decided by the manager.
                            targetValues = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return targetValues;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">获取列</param>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition pairs are rendered for the text log only.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] targetValues;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The access is logged before the read.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The condition pairs take the place of the column/value-array form.
                            // SetProperty03 uses this same manager call with targetField FieldId.
                            targetValues = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return targetValues;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string Add(BaseUserInfo userInfo, socialAddMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");
            // id starts empty and is replaced only by AddEntity's result. An empty return
            // therefore comes from AddEntity itself, since failures throw.
            string id = string.Empty;
            // statusCode is cleared first. statusMessage is assigned only after a successful add;
            // the out rules are still met because every failing path rethrows.
            statusCode = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // AddEntity returns the new row's key as a string, which is both
                            // returned to the caller and written into the log.
                            id = manager.AddEntity(entity);
                            // statusCode is the text name of StatusCode.OKAdd, and GetStateMessage
                            // turns that text into the message the caller sees.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Logged after the insert, so the entry can carry the new id. A failed
                            // insert leaves only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + id + ")");
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);

            return id;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int Update(BaseUserInfo userInfo, socialAddMoneyEntity entity, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");
            // result takes the value UpdateEntity returns, which is passed back unchanged.
            int result = 0;
            statusCode = string.Empty;
            // Declared outside the try only as a holder; it is filled before the update runs.
            string logInfo = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The description is built from the incoming entity before
                            // UpdateEntity writes it, so any read of the stored row it makes
                            // happens before the change.
                            logInfo = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            // The status is set only after a successful update, in the same way as
                            // in Add.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // The entry combines the entity's id with the description captured
                            // before the write.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + logInfo);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">序号</param>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The soft-delete request is logged before it runs, so the entry exists even
                    // if the update then fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The manager receives false as its second argument here, as in every
                            // other two-argument SetDeleted call in this class.
                            result = manager.SetDeleted(id, false); // id关键字
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 设置实体删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null parameter value throws at ToString while logging, before any connection
            // opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The condition is logged a second time, in the operation log, before the flag
                    // is set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The single pair is wrapped in a one-element array so the manager's
                            // array form can be used. No second argument is passed here, unlike
                            // SetDeleted01 and SetDeleted03.
                            result = manager.SetDeleted(new[] { parameter });
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 按条件设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数数组</param>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // All condition pairs are logged before the flag is set.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // The list goes to the manager as it is, with false as the second
                            // argument; an empty list is passed on unchanged.
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 按编号设置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Builds the pair (FieldCode, code) and uses the same one-argument
                            // array form as SetDeleted02.
                            result = manager.SetDeleted(new[] { new KeyValuePair<string, object>(socialAddMoneyEntity.FieldCode, code) });
                            // Unlike SetDeleted01 to 03, this entry is written after the flag is
                            // set, so a failed call leaves only the exception log.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (System.Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public string BatchAdd(BaseUserInfo userInfo, socialAddMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // result holds only the latest AddEntity return, so the caller gets the id of the last
            // entity. With an empty array it stays empty, while statusCode still reports OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction begins before the manager is created, so every
                            // AddEntity in the loop runs inside it. Any failure rolls back all
                            // inserts made in this call.
                            businessDbHelper.BeginTransaction();

                            // 调用逻辑层方法
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);

                            foreach (socialAddMoneyEntity socialAddMoneyEntity in entities)
                            {
                                result = manager.AddEntity(socialAddMoneyEntity);
                                // Log entries go through the user-center helper and are not part
                                // of the business transaction.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status is set after the loop and before the commit. If the
                            // commit throws, the exception propagates and the caller never sees
                            // these values.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        public int BatchUpdate(BaseUserInfo userInfo, socialAddMoneyEntity[] entities, out string statusCode, out string statusMessage)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // One transaction covers every entity's update.
                            businessDbHelper.BeginTransaction();
                            // 调用逻辑层方法
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            foreach (socialAddMoneyEntity socialAddMoneyEntity in entities)
                            {
                                // Each entity's description is built before its own update, so any
                                // stored values it reads come from before the change.
                                string logInfo = manager.GetUpdateLog(socialAddMoneyEntity);
                                // result sums the return of each UpdateEntity call. Example: three
                                // entities that each report 1 give 3.
                                result += manager.UpdateEntity(socialAddMoneyEntity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + socialAddMoneyEntity.Id + "，" + logInfo);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Committed only after every entity has been updated and logged; a
                            // failure on any entity rolls back the whole batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">ids</param>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join throws on a null ids array, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // A single entry listing all ids is logged before the transaction, so it is
                    // written even if the delete later rolls back.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            // All ids go to the manager in one call inside the transaction; result
                            // is the count it returns.
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">code</param>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            var debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared outside the try so the log entry after the commit can list the ids that
            // were found.
            string[] ids = null;
            using (var dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (var businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            var manager = new socialAddMoneyManager(businessDbHelper, userInfo);
                            // Codes are resolved to ids first, before the transaction begins, so
                            // this lookup's result decides which rows get flagged.
                            ids = manager.GetProperties(socialAddMoneyEntity.FieldCode, codes, socialAddMoneyEntity.FieldId);
                            // The transaction starts after the lookup and covers only the
                            // delete-flag call.
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                            // Logged after the commit with the resolved ids rather than the codes.
                            // A failure at any earlier step leaves no operation entry.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (System.Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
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

    }
}
