/*
 * Serves the m3detail table as a WCF service: each public method opens a user-center connection
 * for access, audit and exception logs, and inside it a business connection for the data. The data
 * work is handed to an m3detailManager built on the business connection, except paging, which goes
 * to DbLogic. Every method runs in the same order: StartDebug, a text log line, open the
 * user-center connection, open the business connection, do the work, close business, close user
 * center, then EndDebug. Exceptions are logged through BaseExceptionManager on the user-center
 * connection and rethrown, so clients receive them as WCF faults with exception detail. Several
 * multi-row writes run inside a transaction on the business connection only; their log rows go
 * through the other connection and stay outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// m3detail
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class m3detailService : MarshalByRefObject, Im3detailService, Im3detailServiceAuto
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        private const String serviceName = "m3detail";

        /// <summary>
        /// 获取用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// 获取业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values) 获取数据表01
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">条件值域</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // The int returned here is handed back to EndDebug at the end of the method. EndDebug
            // sits after the using block and not in a finally, so a call that throws never reaches
            // it and its debug timing is never closed.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join needs a non-null values array. A null array throws ArgumentNullException
            // here, before any connection is opened and outside every try, so BaseExceptionManager
            // never records it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：" + "获取数据表01" + "， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");
            // Starts as an empty table named after the entity, so the variable always holds a
            // table. The manager's result replaces it below.
            DataTable dt = new DataTable(m3detailEntity.TableName);
            // The user-center helper is opened first and closed last. It carries the access log,
            // the exception log and, in write methods, the audit entries. All m3detail data goes
            // through the business helper that is opened inside it.
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business database is touched, so a
                    // read is recorded even when the query then fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            // A new manager is built for each call around the open business helper
                            // and the caller's userInfo. The service keeps no manager or
                            // connection between calls.
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The sort is fixed to FieldSortCode here, because this overload takes
                            // no sort argument. The log line above describes the filter as
                            // fieldName in (values).
                            dt = m3detailManager.GetDataTable(fieldName, values, m3detailEntity.FieldSortCode);
                            // The name is set again after the manager returns. WCF must serialize
                            // the table to send it back, and a DataTable with an empty TableName
                            // cannot be serialized. Setting it here also gives clients the same
                            // name whatever table the manager produced.
                            dt.TableName = m3detailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after logging. The outer catch below receives the same
                            // exception, passes it to BaseExceptionManager once more and rethrows
                            // it again.
                            throw ex;
                        }
                        finally
                        {
                            // Close runs here, and the using block then disposes the helper.
                            // Because of the nesting, the business connection is released before
                            // the user-center connection on every path.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    // Reached by failures while opening or logging on the user-center connection,
                    // and by every exception rethrown from the inner block.
                    throw ex;
                }
                finally
                {
                    // In a finally, so the user-center connection is closed on success and on
                    // failure alike, before the using block disposes the helper.
                    userCenterDbHelper.Close();
                }
            }
            // Only the success path gets here. A thrown exception leaves the method from the catch
            // blocks above, which skips this call.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取数据表02
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询指定列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // selectField, whereSql and sort go into the text log as given. Null strings
            // concatenate as empty text, so the optional arguments can be left null without this
            // line throwing.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表02" + "，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode. For example, sort "" ends up
            // sorted by FieldSortCode, while any other text, even a single space, passes through
            // unchanged because IsNullOrEmpty does not treat whitespace as empty.
            if (string.IsNullOrEmpty(sort))
            {
                sort = m3detailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(m3detailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the query, so failed and successful reads both leave an access
                    // entry with the label used in the text log above.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The three strings reach the manager exactly as the caller sent them,
                            // apart from the sort default applied above. whereSql is passed on as
                            // condition text, not as parameters.
                            dt = m3detailManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for WCF serialization, as in the first overload.
                            dt.TableName = m3detailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Skipped when an exception escapes, because it is not in a finally.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表03
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">查询指定列</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the condition list only for the text log. The list object
            // itself is passed to the manager unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "获取数据表03" + "，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // Same default as in the whereSql overload: a null or empty sort becomes
            // FieldSortCode, and anything else is kept.
            if (string.IsNullOrEmpty(sort))
            {
                sort = m3detailEntity.FieldSortCode;
            }
            DataTable dt = new DataTable(m3detailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry comes before the business query here as well, so it records
                    // attempts and not only successful reads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The manager's argument order differs from this method's signature:
                            // selectField comes first, then the condition list, then sort. Keep
                            // that order when changing either side.
                            dt = m3detailManager.GetDataTable(selectField, parameters, sort);
                            // Renamed after the manager returns, so the name survives whatever the
                            // manager assigned.
                            dt.TableName = m3detailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Reached only when both connections have closed without an exception.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null) 取分页数据表01
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页码数</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组语句</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log records selectField, whereSql, sort and pageIndex. pageSize and group
            // are not logged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取分页数据表01" + "，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            // recordCount is an out parameter that only DbLogic assigns below. Every path that
            // skips that assignment leaves by an exception, which is why the compiler accepts the
            // method without a default value for it.
            DataTable dt = new DataTable(m3detailEntity.TableName);
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before paging starts, so a failing page request is still recorded in
                    // the access log.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // Reads the same BusinessDbConnection field as the other methods,
                            // written here with this.
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Paging does not go through m3detailManager. DbLogic is called
                            // directly with the business helper, the table name and FieldId. sort
                            // gets no FieldSortCode default in this method, so whatever the caller
                            // passes, including null, goes straight through with the page
                            // arguments.
                            dt = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, m3detailEntity.TableName, m3detailEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed so the page table serializes with the entity's table name,
                            // like the tables from the other overloads.
                            dt.TableName = m3detailEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            // Closes the debug timing only after a successful page read.
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dt;
        }
        #endregion

        #region public m3detailEntity GetEntity(BaseUserInfo userInfo, string id) 取实体01
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public m3detailEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "取实体01" + "，获取实体 Id：" + id);
            // Stays null unless the manager returns an entity. Whatever GetEntity gives back for
            // an unknown id is returned to the caller unchanged.
            m3detailEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, so lookups that find nothing or fail are still
                    // recorded.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // A single read by id with no transaction, since nothing is written.
                            entity = m3detailManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The entity goes back to the client through WCF serialization as the manager built
            // it.
            return entity;
        }
        #endregion

        #region public m3detailEntity GetEntityByCode(BaseUserInfo userInfo, string code) 按编号取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public m3detailEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log names the method GetEntityByCode and writes the code as given. A null
            // code concatenates as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetEntityByCode" + "，获取实体 Code：" + code);
            m3detailEntity entity = null;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business connection opens, so it
                    // exists even if the lookup fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The lookup is by the code column rather than by id. Which row comes
                            // back when several share a code, or none match, is up to the
                            // manager's GetEntityByCode.
                            entity = m3detailManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned as received from the manager, with no null check in this method.
            return entity;
        }
        #endregion
        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 根据 Code 获取 Id
        /// <summary>
        /// 根据 Code 获取 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetIdByCode" + "，根据 Code：" + code + "，获取 Id");
            // Declared without a value. Every path either assigns it from GetProperty or leaves by
            // an exception, so the compiler accepts the return below.
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the lookup, using the label passed here.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Builds the single condition FieldCode = code and asks for the
                            // FieldId column. This is the key-and-value overload of GetProperty
                            // with the condition fixed: code "A01" becomes the pair (FieldCode,
                            // "A01"), and the result is that row's id text.
                            result = m3detailManager.GetProperty(new KeyValuePair<string, object>(m3detailEntity.FieldCode, code), m3detailEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Whatever text GetProperty returned is passed back unchanged.
            return result;
        }
        #endregion

        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 根据 Code 获取 Name
        /// <summary>
        /// 根据 Code 获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>Name</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameByCode" + "，根据 Code：" + code + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry precedes the lookup, as in the other read methods.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Uses the same FieldCode condition as GetIdByCode. Only the requested
                            // column, FieldName, differs between the two methods.
                            result = m3detailManager.GetProperty(new KeyValuePair<string, object>(m3detailEntity.FieldCode, code), m3detailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returned without trimming or null handling, exactly as GetProperty produced it.
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 根据 Id 获取 Name
        /// <summary>
        /// 根据 Id 获取 Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>Name</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetNameById" + "，根据 Id：" + Id + "，获取 Name");
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the lookup, so unsuccessful name lookups are logged too.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The condition is FieldId = Id and the target column is FieldName.
                            // This gives the same result as the id-based GetProperty overload
                            // called with targetField set to FieldName.
                            result = m3detailManager.GetProperty(new KeyValuePair<string, object>(m3detailEntity.FieldId, Id), m3detailEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Reached only after both helpers have closed without an exception.
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取属性01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // id and targetField are logged as given. A null value appears as empty text rather
            // than causing an error.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty01" + "，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {

                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the business connection opens, so the entry is written even if
                    // targetField names a column that does not exist.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The condition is fixed to FieldId = id. targetField is passed
                            // through as a column name, with no check in this method against the
                            // entity's fields.
                            result = m3detailManager.GetProperty(new KeyValuePair<string, object>(m3detailEntity.FieldId, id), targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // A single column value as text, taken from the manager's result.
            return result;
        }
        #endregion
        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取属性02
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() throws NullReferenceException when the value is null.
            // This line is outside every try, so such a call fails before any log entry or
            // connection, and BaseExceptionManager does not see it.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty02" + "，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry is written before the business query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The one key and value pair is forwarded as the whole condition, and
                            // targetField as the column to read.
                            result = m3detailManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The returned text is whatever the manager's GetProperty gave for that pair.
            return result;
        }
        #endregion
        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取属性03
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString builds only the log text. The list itself reaches the manager
            // unchanged.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperty03" + "，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the query, as in the other GetProperty overloads.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // All pairs in the list are forwarded together. How they combine into
                            // one condition is decided inside the manager's GetProperty, not here.
                            result = m3detailManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // One string, even when the condition list holds several pairs.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 设置属性01
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty01" + "，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            // Starts at 0 and changes only if SetProperty returns a count.
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The write methods write no access entry at this point. Here an audit entry
                    // is written after the update succeeds, so a failed update leaves only the
                    // exception log.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                            // The change description is built before the write, so anything it
                            // reads from the business database shows the row as it stood before
                            // this update.
                            string updateLog = m3detailManager.GetUpdateLog(id, parameters);
                            // Runs without a transaction: one call updates the row identified by
                            // id with every pair in parameters. If it throws, the audit entry that
                            // follows is never written.
                            result = m3detailManager.SetProperty(id, parameters);
                            //生成数据修改日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count reported by the manager's SetProperty for this id.
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 设置属性02
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString is used here for both the single where pair and the
            // update list, so both appear in the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty02" + "，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The user-center connection is opened before any business work, because the
                    // audit entry and any exception log need it.
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                            // Resolves the where pair to an id through GetProperty on FieldId.
                            // GetProperty returns one string, and only that string is used as the
                            // id for the update below.
                            string id = m3detailManager.GetProperty(whereParameter, m3detailEntity.FieldId);

                            // The same id string feeds the change description and the update, so
                            // the audit entry names the id that was actually written.
                            string updateLog = m3detailManager.GetUpdateLog(id, parameters);
                            // No transaction is opened. The id lookup and the update are separate
                            // calls on the same business connection.
                            result = m3detailManager.SetProperty(id, parameters);
                            //生成数据修改日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The affected-row count from the single SetProperty call, or 0 if an exception
            // prevented it.
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 设置属性03
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both the where list and the update list are rendered only for the text log.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty03" + "，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                            // GetProperties returns every id that matches whereParameters. Each id
                            // is then updated on its own, so each gets its own change description
                            // and audit entry.
                            string[] ids = m3detailManager.GetProperties(whereParameters, m3detailEntity.FieldId);
                            // No transaction is opened here. If the update of a later id throws,
                            // the earlier ids stay updated and their audit entries stay written.
                            foreach (string id in ids)
                            {
                                // Taken before the write of this id, as in the single-id overload.
                                string updateLog = m3detailManager.GetUpdateLog(id, parameters);

                                // Sums the affected rows across ids. For example, three matching
                                // ids each updating one row give 3, while an empty id array leaves
                                // the result at 0 and writes no audit entry.
                                result += m3detailManager.SetProperty(id, parameters);

                                //生成数据修改日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The total over all ids, not the number of ids.
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 设置属性04
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件</param>
        /// <param name="values">列值</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // values must be non-null for string.Join. With this object[] overload each element is
            // turned into text and null elements become empty text, so only a null array throws,
            // and it does so here, outside the try blocks.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty04" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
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
                            // The transaction starts before the id lookup. The lookup and every
                            // update in the loop run on the business connection inside it.
                            businessDbHelper.BeginTransaction();
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                            // Selects the FieldId values of rows whose name column matches the
                            // given values. GetProperties01 describes the same kind of call in its
                            // log as name in (values).
                            string[] ids = m3detailManager.GetProperties(name, values, m3detailEntity.FieldId);
                            foreach (string id in ids)
                            {
                                // A one-pair change description for this id, taken before the
                                // write.
                                string updateLog = m3detailManager.GetUpdateLog(id, parameter);
                                // The single pair is applied to each id in turn, and result adds
                                // up the affected rows.
                                result += m3detailManager.SetProperty(id, parameter);
                                //生成数据修改日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Commit comes after the whole loop, so a failure on any id undoes the
                            // updates to every id handled before it.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back only the business writes. Audit entries already written
                            // in the loop went through the user-center helper and remain.
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The summed row count, or nothing at all if an exception was rethrown.
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 设置属性05
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件</param>
        /// <param name="values">列值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // As in the pair overload, values must be a non-null array, and null elements print as
            // empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetProperty05" + "，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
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
                            // The transaction covers the id lookup, when one is made, and all
                            // updates.
                            businessDbHelper.BeginTransaction();
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // Compares the lower-cased name with the literal "id", not with
                            // FieldId. So "ID" or "Id" use the values directly as ids, and any
                            // other column name is resolved through GetProperties first. In the
                            // direct branch null values become null ids and others their ToString
                            // text: values {5, "7", null} give ids {"5", "7", null}. A null name
                            // throws here inside the try and triggers the rollback.
                            if (name.ToLower() != "id")
                                ids = m3detailManager.GetProperties(name, values, m3detailEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // Every id, including a null one from the direct branch, is passed
                            // unchanged to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string updateLog = m3detailManager.GetUpdateLog(id, parameters);
                                // All pairs in parameters are applied to each id, and the affected
                                // rows are summed.
                                result += m3detailManager.SetProperty(id, parameters);
                                //生成数据修改日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                            }
                            // Committed once after every id has been updated and logged.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The user-center audit entries written before the failure are not
                            // part of this rollback.
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 设置属性07
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">待更新列</param>
        /// <param name="updateValues">待更新值</param>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // string.Join needs both ids and updateValues to be non-null. A null array throws
            // here, before the try blocks, so nothing is rolled back or logged by
            // BaseExceptionManager.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchProperties" + "，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // This start marker is written before any check, so a call rejected for
                    // mismatched arrays still leaves it.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                            // ids and updateValues are paired by position, so their lengths must
                            // match. For example, two ids with one value are rejected here before
                            // any write. The exception is logged here and then also passes through
                            // both catch blocks below.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }
                            // Begun only after the length check, so the transaction covers just
                            // the paired updates.
                            businessDbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids: ids[0] gets
                            // updateValues[0], ids[1] gets updateValues[1], and so on.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each id gets a one-pair update of updateField to its own value.
                                // The change description is taken before that write.
                                string updateLog = m3detailManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The same pair built for the change description is built again
                                // here for the write, and result adds the affected rows.
                                result += m3detailManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                //生成数据修改日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + updateLog);
                                // Advanced after the write and the audit entry, so the next id
                                // reads the next value.
                                i++;
                            }
                            // Committed only after every pair has been applied, so the batch
                            // stands or falls as a whole on the business connection.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Audit entries for ids already handled stay in the user-center
                            // database after this rollback.
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 设置属性08
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">待更新列</param>
        /// <param name="updateValues">待更新值</param>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // codes and updateValues must be non-null for the joins in this log line, which runs
            // outside every try.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetBatchPropertiesByCode" + "，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Unlike SetBatchProperties, there is no length check. If updateValues
                            // is shorter than codes, updateValues[i] throws
                            // IndexOutOfRangeException and the whole batch rolls back, while
                            // values beyond the number of codes are ignored.
                            businessDbHelper.BeginTransaction();
                            // The position shared by codes and updateValues: codes[0] takes
                            // updateValues[0], codes[1] takes updateValues[1].
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Updates through a FieldCode = code condition without first
                                // looking up an id, and adds the count returned for each code to
                                // result. No change description is taken; the audit entry records
                                // the code, the field and the new value.
                                result += m3detailManager.SetProperty(new KeyValuePair<string, object>(m3detailEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                //生成数据修改日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                // Moves to the next value only after the audit entry for this code
                                // has been written.
                                i++;
                            }
                            // Committed once after all codes have been updated.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolls back every code's update on the business connection. Audit
                            // entries written before the failure remain.
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取多属性01
        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件字段值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line describes the lookup as fieldName in (values). values must be non-null
            // for string.Join.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties01" + "，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Written before the query, so failed lookups are logged too.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Forwarded unchanged. The array comes back as the manager produced
                            // it, with no sorting or removal of duplicates here.
                            result = m3detailManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // May hold fewer or more entries than values, depending on how many rows matched.
            return result;
        }
        #endregion
        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取多属性02
        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>列值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition list is rendered only for logging.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "GetProperties02" + "，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The access entry precedes the query.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The list and the target column pass through unchanged. Combining the
                            // pairs into a condition happens in the manager.
                            result = m3detailManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The manager's array is returned as is.
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, m3detailEntity entity, out string statusCode, out string statusMessage) 新增实体
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>返回Id</returns>
        public string Add(BaseUserInfo userInfo, m3detailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Add");
            // Starts empty and becomes the id returned by AddEntity.
            string result = string.Empty;
            // statusCode gets a value up front. statusMessage is set only after a successful
            // AddEntity, which the compiler accepts because every failing path leaves by throwing.
            statusCode = string.Empty;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // AddEntity's return value is taken as the new record's id and written
                            // to the audit entry. The entity is sent as it arrived, with no checks
                            // in this method.
                            result = m3detailManager.AddEntity(entity);
                            // The code is OKAdd whenever AddEntity returns without throwing, and
                            // GetStateMessage supplies its text.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = m3detailManager.GetStateMessage(statusCode);
                            //生成数据修改日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The new id from AddEntity.
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, m3detailEntity entity, out string statusCode, out string statusMessage) 更新实体
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>影响的行数</returns>
        public int Update(BaseUserInfo userInfo, m3detailEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "Update");
            int result = 0;
            statusCode = string.Empty;
            // Declared before the try blocks but filled and used only inside them.
            string updateLog = string.Empty;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Built before UpdateEntity, so anything it reads from the business
                            // database is the stored row before the new values are written.
                            updateLog = m3detailManager.GetUpdateLog(entity);
                            // result is the count UpdateEntity reports. The status is OKUpdate
                            // whenever the call returns, including when that count is 0.
                            result = m3detailManager.UpdateEntity(entity);
                            // The status text comes from the manager's GetStateMessage for this
                            // code.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = m3detailManager.GetStateMessage(statusCode);
                            //生成数据修改日志
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + updateLog);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The row count from UpdateEntity.
            return result;
        }
        #endregion
        /// <summary>
        /// Sets the deleted state of the row with this id through the manager and returns the count
        /// it reports. The access entry with the id is written before the change, so it exists even
        /// when the change fails. No transaction is used for this single call.
        /// </summary>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted01，Id（" + id + "）");
            int result = 0;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Only the id is passed, and the manager's SetDeleted decides which
                            // columns mark the row.
                            result = m3detailManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The affected-row count, or 0 is never returned on failure because the exception is
            // rethrown instead.
            return result;
        }

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 设置删除标志02
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value must be non-null, because ToString is called on it here outside any
            // try, and again in the access entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted02" + "，条件：" + parameter.Key + "=" + parameter.Value.ToString());
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // The condition is logged before the change, so a failed call still shows what
                    // was requested.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The single pair is forwarded as the condition, with no transaction.
                            result = m3detailManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Count reported by the manager's SetDeleted for the pair.
            return result;
        }
        #endregion
        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 设置删除标志03
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数;如果有列键名，条件为 列键名 in(值)；如果没有列键名为Sql语句</param>
        /// <returns>影响行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString is used both for the text log and for the access entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeleted03" + "，参数：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change, so the access log shows the requested parameters
                    // even when the change fails.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // The list passes through unchanged, so the handling of keyed pairs
                            // and raw SQL described for the parameter happens in the manager's
                            // SetDeleted. No transaction wraps the call.
                            result = m3detailManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Whatever count the manager reports for the whole list.
            return result;
        }
        #endregion
        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 按编号设置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The code is logged as given, and a null code prints as empty text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "SetDeletedByCode" + "，Code（" + code + "）");
            int result = 0;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Builds the condition FieldCode = code. The audit entry follows only
                            // after SetDeleted returns, while the id and parameter overloads write
                            // their entry before the change.
                            result = m3detailManager.SetDeleted(new KeyValuePair<string, object>(m3detailEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Count from the manager's SetDeleted for that code.
            return result;
        }
        #endregion
        #region public string BatchAdd(BaseUserInfo userInfo, m3detailEntity[] entities, out string statusCode, out string statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>最后一个事件的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, m3detailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchAdd");
            // Overwritten by each AddEntity, so the return value is the id of the last entity
            // added. For example, three entities return the third id, and an empty array returns
            // string.Empty.
            string result = string.Empty;
            statusCode = string.Empty;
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
                            // Begun before the manager is built, so every AddEntity in the loop
                            // runs inside the transaction.
                            businessDbHelper.BeginTransaction();
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            foreach (m3detailEntity entity in entities)
                            {
                                // Each entity is inserted in array order, and each new id gets its
                                // own audit entry.
                                result = m3detailManager.AddEntity(entity);
                                //生成数据修改日志
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // Set once after the loop, so OKAdd describes the whole batch, also
                            // for an empty array.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = m3detailManager.GetStateMessage(statusCode);
                            // Committed after all inserts, so either every entity is kept or, on
                            // an exception, the rollback below undoes them all on the business
                            // connection.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Audit entries for ids added before the failure stay in the
                            // user-center database, although those inserts are rolled back.
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Only the last id; earlier ids are found in the audit entries.
            return result;
        }
        #endregion
        #region public int BatchUpdate(BaseUserInfo userInfo, m3detailEntity[] entities, out string statusCode, out string statusMessage) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态码描述</param>
        /// <returns>影响的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, m3detailEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchUpdate");
            int result = 0;
            statusCode = string.Empty;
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
                            // Every UpdateEntity in the loop runs inside this transaction.
                            businessDbHelper.BeginTransaction();
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            foreach (m3detailEntity entity in entities)
                            {
                                // Built for each entity before its write, so it reflects the
                                // stored row before the update.
                                string updateLog = m3detailManager.GetUpdateLog(entity);
                                // Totals the rows each UpdateEntity reports; two entities updating
                                // one row each return 2.
                                result += m3detailManager.UpdateEntity(entity);
                                // One audit entry per entity, written after its update.
                                BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + updateLog);
                            }
                            // OKUpdate is set once after the loop and does not depend on the
                            // summed count.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = m3detailManager.GetStateMessage(statusCode);
                            // Committed only if every entity was updated without an exception.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Undoes all business updates in the batch. Their audit entries
                            // remain.
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <returns>影响行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ids must be non-null for string.Join. The joined ids also go into the access entry
            // below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));
            int result = 0;
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(UserCenterDbConnection);
                    // Logged before the change with every id, so the entry exists even if the
                    // deletion is rolled back.
                    BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(BusinessDbConnection);
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);

                            // One SetDeleted call receives the whole id array. The transaction
                            // makes it commit or roll back as one unit on the business connection.
                            businessDbHelper.BeginTransaction();
                            result = m3detailManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count the manager reports for the whole array.
            return result;
        }
        /// <summary>
        /// 批量设置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code列表</param>
        /// <returns>影响行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：" + "BatchSetDeleteByCodes，Code：" + string.Join(",", codes));
            int result = 0;
            // Declared before the blocks and filled only inside them.
            string[] ids = null;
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
                            m3detailManager m3detailManager = new m3detailManager(businessDbHelper, userInfo);
                            // Codes are first mapped to ids through GetProperties on FieldCode.
                            // This lookup runs before BeginTransaction, so it is not part of the
                            // transaction.
                            ids = m3detailManager.GetProperties(m3detailEntity.FieldCode, codes, m3detailEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The looked-up ids, not the codes, are passed to SetDeleted. For
                            // example, codes {"A", "B"} that map to ids {"1", "2"} mark those two
                            // ids.
                            result = m3detailManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();

                            // Written after the commit with the resolved ids, so the audit entry
                            // lists ids rather than the codes the caller sent.
                            BaseLogManager.Instance.Add(userCenterDbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            // 异常处理
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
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
                    // 异常处理
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The count the manager reports for the resolved ids.
            return result;
        }
    }
}
