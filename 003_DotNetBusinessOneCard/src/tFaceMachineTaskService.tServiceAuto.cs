/*
 * Reads and writes tFaceMachineTask rows for remote callers, and every public method follows the
 * same shape. It starts a debug timer, writes a text log line, opens a user-center connection for
 * audit and exception records, and opens a second business connection inside it. The actual work
 * goes to a tFaceMachineTaskManager built on the business connection; paging is the one case that
 * calls DbLogic instead. Both connections are closed in finally blocks, innermost first. Read
 * methods write their audit entry before touching business data, while write methods write it
 * afterwards, usually with a change log. Some batch writes run inside a business transaction; the
 * audit connection never does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Reflection;
    using DotNet.Utilities;

    /// <summary>
    /// tFaceMachineTask Service。
    /// (一卡通)tFaceMachineTask。(自动生成的请求业务逻辑类。)
    /// </summary>
    public partial class tFaceMachineTaskService : MarshalByRefObject, ItFaceMachineTaskService, ItFaceMachineTaskServiceAuto
    {
        /// <summary>
        /// 获取数据表01。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">值数组</param>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // StartDebug returns a start marker that EndDebug consumes at the end of the method.
            // Every catch below rethrows, so EndDebug is reached only when the call succeeds, and
            // failed calls are never closed off in the debug timing.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The condition text comes from String.Join over values, so a null values array throws
            // ArgumentNullException here, before any connection opens. A null userInfo also fails
            // on this line. For fieldName "Code" and values {"A1","B2"}, the line ends with "Code
            // in (A1,B2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + String.Join(",", values) + ")");
            // This empty, named table is only a placeholder. A successful query replaces it with
            // the manager's table, and a failure leaves the method by exception, so the
            // placeholder itself is never returned.
            System.Data.DataTable dataTable = new System.Data.DataTable(tFaceMachineTaskEntity.TableName);

            // The user-center helper is opened first and closed last. It carries the audit entry,
            // and both catch blocks log exceptions through it, so it has to stay open until the
            // business helper is finished.
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // Read methods write their audit entry here, before the business database is
                    // even opened. The entry therefore exists even when the query that follows
                    // fails.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "获取数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    // The business helper is a second, independent connection to a different
                    // database type and connection string. Nothing in this method begins a
                    // transaction on either connection.
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);

                            // The sort order is fixed to FieldSortCode, because this overload
                            // takes no sort argument. fieldName and values are passed to the
                            // manager unchanged.
                            dataTable = tFaceMachineTaskManager.GetDataTable(fieldName, values, tFaceMachineTaskEntity.FieldSortCode);
                            // The name is set again after the manager returns, so the caller
                            // always receives a table named tFaceMachineTaskEntity.TableName,
                            // whatever name the manager gave it.
                            dataTable.TableName = tFaceMachineTaskEntity.TableName;

                        }
                        catch (Exception exception)
                        {
                            // The exception is recorded through the still-open user-center
                            // connection and then rethrown. The outer catch receives the same
                            // exception object and hands it to LogException a second time.
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            // This finally closes the business connection on both success and
                            // failure. The enclosing using then disposes the helper once the block
                            // ends.
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // This catch receives failures from opening the user-center connection or
                    // writing the audit entry, plus every exception rethrown by the inner catch.
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    // The user-center connection is closed only after the inner using has already
                    // closed and disposed the business helper.
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns the manager's table, renamed above. A failure cannot reach this line.
            return dataTable;
        }

        /// <summary>
        /// 获取数据表02。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回的数据列</param>
        /// <param name="whereSql">条件Sql</param>
        /// <param name="sort">排序</param>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null,string sort = null)
        {
            // This overload lets the caller choose the columns, the filter text and the order, and
            // every one of them is optional.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The raw whereSql and sort text are written to the log exactly as received, so a null
            // argument appears as an empty segment in the message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField
                + "，条件：" + whereSql + "，排序：" + sort);
            // A null or empty sort falls back to FieldSortCode, which is why callers may omit it.
            // Any non-empty value, such as "Name DESC", is passed to the manager unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFaceMachineTaskEntity.FieldSortCode;
            }
            System.Data.DataTable dataTable = new System.Data.DataTable(tFaceMachineTaskEntity.TableName);
            
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "获取数据表02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);

                            // selectField and whereSql are forwarded as text without any checks. A
                            // null for either reaches the manager, which decides what a missing
                            // column list or condition means.
                            dataTable = tFaceMachineTaskManager.GetDataTable(selectField, whereSql, sort);
                            // As in the first overload, the entity table name is restored on the
                            // manager's result before it is returned.
                            dataTable.TableName = tFaceMachineTaskEntity.TableName;

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // The method returns the table and does not report a row count. Callers who need a
            // count should use GetDataTableByPage.
            return dataTable;

        }

        /// <summary>
        /// 获取数据表03。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <param name="selectField">返回的数据列</param>
        /// <param name="sort">排序</param>
        public System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null,
            string sort = null)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ConvertUtil.ParametersToString renders the condition pairs for the text log only.
            // The query itself receives the original list.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField
                + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);
            // This is the same sort fallback as the previous overload, so a null or empty sort
            // becomes FieldSortCode before the query runs.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tFaceMachineTaskEntity.FieldSortCode;
            }
            System.Data.DataTable dataTable = new System.Data.DataTable(tFaceMachineTaskEntity.TableName);
            
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "获取数据表03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            
                            // The argument order differs from this method's own signature: the
                            // manager takes selectField first, then the condition pairs, then the
                            // sort.
                            dataTable = tFaceMachineTaskManager.GetDataTable(selectField, parameters, sort);
                            // The returned table is renamed to the entity table name, so all three
                            // GetDataTable overloads return tables named the same way.
                            dataTable.TableName = tFaceMachineTaskEntity.TableName;

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }

        /// <summary>
        /// 取分页数据表01。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回的记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页的记录数</param>
        /// <param name="selectField">查询的字段</param>
        /// <param name="whereSql">查询条件Sql</param>
        /// <param name="group">分组字段</param>
        public System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // This is the only read method here that returns a value through an out parameter,
            // recordCount, alongside the page of rows.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Unlike the GetDataTable overloads, sort is not defaulted. Whatever the caller
            // passes, null included, goes straight to the paging query.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField
                + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);
            System.Data.DataTable dataTable = new System.Data.DataTable(tFaceMachineTaskEntity.TableName);

            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before paging starts, just as the other read
                    // methods do it.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "取分页数据表01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            // Paging bypasses the manager and calls DbLogic.GetDataTableByPage on
                            // the business helper, passing the table name and FieldId explicitly.
                            // That call assigns recordCount. Every other path out of the method
                            // throws, so the out parameter needs no default.
                            dataTable = DbLogic.GetDataTableByPage(dbHelper, out recordCount,
                                tFaceMachineTaskEntity.TableName, tFaceMachineTaskEntity.FieldId,
                                sort, pageIndex, pageSize, selectField, whereSql, group);
                            // The entity table name is applied to the page as well, matching the
                            // non-paged overloads.
                            dataTable.TableName = tFaceMachineTaskEntity.TableName;

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns only the requested page; the total number of matching records travels back
            // through recordCount.
            return dataTable;
        }

        /// <summary>
        /// 取实体01。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">自增字段</param>
        public tFaceMachineTaskEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is concatenated into the log line as given, so a null id shows as an empty
            // value in the message.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);
            // The entity starts as null and stays null only if the manager itself returns null.
            // Any exception leaves the method instead of returning this default.
            tFaceMachineTaskEntity tFaceMachineTaskEntity = null;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "取实体01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The string id is passed through unchanged. Whatever the manager
                            // returns for an id that matches no row goes back to the caller as it
                            // is.
                            tFaceMachineTaskEntity = tFaceMachineTaskManager.GetEntity(id);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tFaceMachineTaskEntity;
        }

        /// <summary>
        /// 根据编号获取实体。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public tFaceMachineTaskEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code："
                + code);
            // As in GetEntity, null is the result only when the manager returns null for this
            // code.
            tFaceMachineTaskEntity tFaceMachineTaskEntity = null;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // The audit entry is recorded before the business lookup, like every read
                    // method here.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "按编号取实体", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The lookup is by code instead of by id. If several rows share a
                            // code, the manager decides which one comes back.
                            tFaceMachineTaskEntity = tFaceMachineTaskManager.GetEntityByCode(code);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return tFaceMachineTaskEntity;
        }

        /// <summary>
        /// 根据编号获取Id。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code："
                + code + "，获取 Id");
            // The id is left unassigned here. The compiler accepts that because the only path to
            // the return statement passes through the assignment inside the inner try, and every
            // other path throws.
            string id;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "按Id取编号", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // GetProperty filters on FieldCode = code and reads back the FieldId
                            // column. For a row whose code is "T01", the result is that row's id
                            // rendered as a string.
                            id = tFaceMachineTaskManager.GetProperty(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldCode, code), tFaceMachineTaskEntity.FieldId);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // Returns whatever GetProperty produced for the id column, including a null or empty
            // value if the manager gives one.
            return id;
        }

        /// <summary>
        /// 根据编号获取名称。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");
            // Like id above, name is assigned only on the success path inside the inner try.
            string name;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // This is the same lookup as GetIdByCode, but the target column is
                            // FieldName instead of FieldId.
                            name = tFaceMachineTaskManager.GetProperty(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldCode, code), tFaceMachineTaskEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 根据Id取Name。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        public string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");
            string name;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "按Id取Name", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The filter is on FieldId rather than FieldCode. The Id argument is
                            // compared as passed, without trimming or conversion.
                            name = tFaceMachineTaskManager.GetProperty(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldId, Id), tFaceMachineTaskEntity.FieldName);
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性01。 
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键字段</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ："
                + id + " ，获取数据列：" + targetField);
            // The local is called name, but it holds whichever column targetField selects.
            string name;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "获取属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The id is wrapped in a FieldId condition, so this overload behaves
                            // like GetProperty02 with the key column fixed. targetField is
                            // forwarded without checking that the column exists.
                            name = tFaceMachineTaskManager.GetProperty(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldId, id), targetField);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性02。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs while the log line is built, so a pair whose Value
            // is null throws NullReferenceException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件："
                + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string name;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "获取属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The single key/value pair is forwarded as the whole condition. The
                            // value of targetField from the first matching row, as the manager
                            // picks it, comes back as a string.
                            name = tFaceMachineTaskManager.GetProperty(parameter, targetField);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }

        /// <summary>
        /// 获取属性03。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数数组</param>
        /// <param name="targetField">目标字段</param>
        public string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The whole condition list is rendered into the log line by ParametersToString before
            // the query runs.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string name;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "获取属性03", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The pairs are forwarded together as one condition, and the manager
                            // decides how they combine.
                            name = tFaceMachineTaskManager.GetProperty(parameters, targetField);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return name;
        }
		
		/// <summary>
        /// 根据id设置列值。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数数组</param>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // The log text tags this call as SetProperty01 and shows the new values as rendered by
            // ParametersToString.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" 
                + id + ")："+  ConvertUtil.ParametersToString(parameters));
            // result holds the count returned by the manager. It stays 0 only if SetProperty
            // returns 0.
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Write methods open the user-center connection first but write their audit
                    // entry only after the update, so the entry can include the change log.
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // GetUpdateLog runs before SetProperty, so anything it reads from the
                            // business database reflects the row before this call changes it.
                            string log = tFaceMachineTaskManager.GetUpdateLog(id, parameters);
                            // No transaction is begun here. If the audit write on the next line
                            // fails, nothing in this method undoes the update already made.
                            result = tFaceMachineTaskManager.SetProperty(id, parameters);
                            // The audit text joins the id and the change log. For id "5", the
                            // detail begins with the update marker, then "(Id:5)", then the log
                            // text.
                            BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置属性01", System.Reflection.MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
		
		/// <summary>
        /// 根据条件设置列值。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数数组</param>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // This overload receives a condition pair instead of an id and turns it into an id
            // before updating.
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The condition is first resolved to a single id through GetProperty
                            // on FieldId. The change log and the update then work on that one id
                            // value, even if the condition matches several rows.
                            string id = tFaceMachineTaskManager.GetProperty(whereParameter, tFaceMachineTaskEntity.FieldId);
                            // The change log is taken against the resolved id before the update,
                            // so both calls refer to the same row.
                            string log = tFaceMachineTaskManager.GetUpdateLog(id, parameters);
                            result = tFaceMachineTaskManager.SetProperty(id, parameters);
                            // The audit entry names the resolved id rather than the original
                            // condition pair.
                            BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置属性02", System.Reflection.MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据条件设置列值。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数数组</param>
        /// <param name="parameters">参数数组</param>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // All ids matching the condition list are fetched before any update
                            // runs. Each id is then logged and updated one at a time.
                            string[] ids = tFaceMachineTaskManager.GetProperties(whereParameters, tFaceMachineTaskEntity.FieldId);
                            // No transaction wraps this loop. If the update for the second id
                            // throws, the first id's update and its audit entry are not undone by
                            // this method.
                            foreach (string id in ids)
                            {
                                string log = tFaceMachineTaskManager.GetUpdateLog(id, parameters);
                                // result adds up the per-id counts, so three matching rows that
                                // each report 1 return 3. No matching ids returns 0.
                                result += tFaceMachineTaskManager.SetProperty(id, parameters);
                                // Each id gets its own audit entry containing its own change log.
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置属性03", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据主键更新预定义字段 源=> SetProperty(IUserInfo userInfo, string name, Object[] values, DbParameter[] parameters)。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">参数</param>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, Object[] values, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // String.Join over values runs while the log line is built, so a null values array
            // throws before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（"
                + name + ":" + String.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // Unlike SetProperty03, the id lookup and all updates run inside one
                            // business transaction, so a failure on any id undoes every update
                            // from this call. Audit entries already written through the
                            // user-center connection are outside that transaction and stay.
                            dbHelper.BeginTransaction();
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // Rows are selected by comparing the name column with the values
                            // array, and their FieldId values become the ids to update. An empty
                            // result means the loop does nothing and 0 is returned.
                            string[] ids = tFaceMachineTaskManager.GetProperties(name, values, tFaceMachineTaskEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = tFaceMachineTaskManager.GetUpdateLog(id, parameter);
                                // The same single pair is applied to every id, and the manager's
                                // count for each one is added to result.
                                result += tFaceMachineTaskManager.SetProperty(id, parameter);
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置属性04", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // The commit runs only after every id has been updated and audited.
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exception)
                        {
                            // The rollback undoes every update from this call before the exception
                            // is logged and passed on.
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 根据主键更新预定义字段 源=> SetProperty(IUserInfo userInfo, string name, Object[] values, List <DbParameter> parameters)。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数数组</param>
        public int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, Object[] values, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + String.Join(",", values)
                + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // ids is chosen by one of two paths below, depending on the key column
                            // name.
                            string[] ids = null;
                            // The key column name is compared with "id" after ToLower, so "Id" and
                            // "ID" take the direct branch. For name "Code" with values {"A","B"},
                            // the matching ids are looked up first. With name "Id" and values
                            // {5,7}, the values themselves become the ids "5" and "7". A null name
                            // throws here, inside the transaction block.
                            if (name.ToLower() != "id")
                                ids = tFaceMachineTaskManager.GetProperties(name, values, tFaceMachineTaskEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            // In the direct branch each value is converted with ToString, and a
                            // null value stays null. So values {5, null} give ids {"5", null}, and
                            // the null id is still passed to GetUpdateLog and SetProperty.
                            foreach (string id in ids)
                            {
                                string log = tFaceMachineTaskManager.GetUpdateLog(id, parameters);
                                // Every id receives the whole parameter list, and the per-id
                                // counts are added up in result.
                                result += tFaceMachineTaskManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置属性05", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // The commit covers both branches. Ids that were looked up and ids
                            // taken from values are committed or rolled back together.
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }


        /// <summary>
        /// Writes updateValues[i] into updateField on the row with ids[i], for every position,
        /// inside one business transaction, and returns the sum of the manager's counts.
        /// </summary>
        public int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo,string[] ids, string updateField,string[] updateValues)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before the length check runs, so a null ids or
            // updateValues throws ArgumentNullException here.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in ("+String.Join(",", ids)
                + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues) 
                + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // Unlike the other write methods, this one writes an opening audit entry
                    // before any update, in addition to one entry per id.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置批量属性-开始", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The lengths are compared before the transaction begins. A mismatch
                            // such as 3 ids and 2 values therefore updates nothing; the exception
                            // is recorded here and then passes through the catch blocks below like
                            // any other failure.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception exceptionParameter = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(ucDbHelper, userInfo, exceptionParameter);
                                throw exceptionParameter;
                            }

                            dbHelper.BeginTransaction();
                            // i walks updateValues in step with the foreach over ids. For ids
                            // {"7","9"} and values {"x","y"}, updateField becomes "x" on row 7 and
                            // "y" on row 9.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // The same field/value pair is built twice, once for the change
                                // log and once for the update, so both calls describe the same
                                // change.
                                string log = tFaceMachineTaskManager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tFaceMachineTaskManager.SetProperty(id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // i is advanced only after a successful update and audit entry,
                                // which keeps it aligned with the current id.
                                i++;
                            }
                            // The commit follows the last id. If any earlier update threw, the
                            // rollback below discards all of them.
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// Writes updateValues[i] into updateField on the rows whose code equals codes[i], inside
        /// one business transaction, and returns the sum of the counts.
        /// </summary>
        public int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + String.Join(",", codes)
                + "），对应更新（列" + updateField + "的值 " + String.Join(",", updateValues)
                + "）");
            int result = 0;

            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No opening audit entry is written here; the only entries are the per-code
                    // ones inside the loop.
                    ucDbHelper.Open(UserCenterDbConnection);


                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created and before the
                            // first update.
                            dbHelper.BeginTransaction();
                            // updateValues is read by position. With 3 codes and 2 values, the
                            // third iteration throws IndexOutOfRangeException and the rollback
                            // below undoes the first two updates. With more values than codes, the
                            // extra values are never used.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The update uses a code condition directly, without first
                                // resolving ids and without a change log. Every row sharing the
                                // code receives the value, as far as the manager's condition
                                // update reaches.
                                result += tFaceMachineTaskManager.SetProperty(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                // The audit text records the code, the field and the new value
                                // instead of a change log.
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "按编号设置批量属性", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 取多属性01。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件："
                + fieldName + " in (" + String.Join(",", values) + ")，获取列数组：" + targetField);
            // result is assigned only on the success path inside the inner try.
            string[] result;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "取多属性01", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // Returns the targetField value of each row whose fieldName matches
                            // one of values, as a string array.
                            result = tFaceMachineTaskManager.GetProperties(fieldName, values, targetField);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;

        }

        /// <summary>
        /// 取多属性02。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns></returns>
        public string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "取多属性02", System.Reflection.MethodBase.GetCurrentMethod());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // Returns the targetField values of all rows matching the condition
                            // pairs. How the pairs combine is up to the manager.
                            result = tFaceMachineTaskManager.GetProperties(whereParameters, targetField);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态描述</param>
        public string Add(DotNet.Utilities.BaseUserInfo userInfo, tFaceMachineTaskEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // result stays string.Empty only until AddEntity returns, and a failure throws before
            // it could be returned.
            string result = string.Empty;
            // statusCode gets a value up front, while statusMessage gets its only value on the
            // success path. Every failure path throws, so both out parameters are set whenever the
            // method returns normally.
            statusCode = string.Empty;

            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The string AddEntity returns becomes the method's result and is
                            // quoted as the Id in the audit text.
                            result = tFaceMachineTaskManager.AddEntity(entity);
                            // The status is set to OKAdd as soon as AddEntity returns without
                            // throwing. The message is looked up from that code through the
                            // manager.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tFaceMachineTaskManager.GetStateMessage(statusCode);
                            // The audit entry is written only after a successful insert. If it
                            // fails, the insert has already happened and no transaction undoes it.
                            BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态描述</param>
        public int Update(DotNet.Utilities.BaseUserInfo userInfo, tFaceMachineTaskEntity entity, out string statusCode, out string statusMessage)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The change log is built before UpdateEntity runs, so anything it
                            // reads from the business database is read before this update writes.
                            log = tFaceMachineTaskManager.GetUpdateLog(entity);
                            // result is the count UpdateEntity reports. The status below is set to
                            // OKUpdate even when that count is 0.
                            result = tFaceMachineTaskManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tFaceMachineTaskManager.GetStateMessage(statusCode);
                            // The audit detail combines entity.Id with the change log built above.
                            BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "更新", System.Reflection.MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态01。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The id is written into the log line as given.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（"+ id + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // This audit entry comes before the deletion, unlike SetDeletedByCode, so it
                    // is recorded even if the deletion fails.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "置删除状态01", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + id+ "）");

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // Returns the manager's count for this id without wrapping it in a
                            // transaction.
                            result = tFaceMachineTaskManager.SetDeleted(id, false);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态02。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs here, so a pair with a null Value throws
            // NullReferenceException before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件："+ parameter.Key +"="+parameter.Value.ToString());
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // The condition text is built again for the audit entry, and it is written
                    // before the deletion.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "置删除状态02", System.Reflection.MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The single-pair SetDeleted overload takes only the pair, with no
                            // second argument.
                            result = tFaceMachineTaskManager.SetDeleted(parameter);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 置删除状态03。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数数组</param>
        public int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // ParametersToString renders the condition list for both the text log and the audit
            // entry below.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数："+ ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "置删除状态03", System.Reflection.MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The whole condition list is passed in one call, so the returned
                            // count covers every matched row.
                            result = tFaceMachineTaskManager.SetDeleted(parameters, false);

                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 按编号置删除状态。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        public int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);


                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The code is wrapped in a FieldCode condition and sent to the same
                            // single-pair SetDeleted as SetDeleted02.
                            result = tFaceMachineTaskManager.SetDeleted(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldCode, code));
                            // The audit entry is written after the deletion, so a failed deletion
                            // leaves no audit entry for this code.
                            BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "按编号置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "编号：" + code );
                        }
                        catch (Exception exception)
                        {
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量新增。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态描述</param>
        public string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tFaceMachineTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            string result = string.Empty;
            statusCode = string.Empty;

            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            // All inserts share one business transaction, so a failure on the
                            // third entity rolls back the first two. Audit entries already written
                            // stay.
                            dbHelper.BeginTransaction();
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            foreach (tFaceMachineTaskEntity entity in entities)
                            {
                                // result is overwritten for each entity, so after three inserts it
                                // holds only the string returned for the last one. With an empty
                                // array it stays string.Empty, yet the status still becomes OKAdd.
                                result = tFaceMachineTaskManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "批量新增实体", System.Reflection.MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            // The status and message are set before the commit. If the commit
                            // throws, they are never returned, because the exception leaves the
                            // method.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tFaceMachineTaskManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量更新。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体</param>
        /// <param name="statusCode">执行状态编码</param>
        /// <param name="statusMessage">执行状态描述</param>
        public int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tFaceMachineTaskEntity[] entities, out string statusCode, out string statusMessage)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            // result accumulates across the loop, starting from 0.
            int result = 0;
            statusCode = string.Empty;

            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);
                            dbHelper.BeginTransaction();
                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            foreach (tFaceMachineTaskEntity entity in entities)
                            {
                                // Each entity's change log is built just before its own update,
                                // inside the same transaction.
                                string log = tFaceMachineTaskManager.GetUpdateLog(entity);
                                // The per-entity counts are summed, so three entities that each
                                // report 1 return 3.
                                result += tFaceMachineTaskManager.UpdateEntity(entity);
                                // The audit detail names the entity Id followed by its change log.
                                BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "批量更新实体", System.Reflection.MethodBase.GetCurrentMethod(),"Id："+entity.Id+"，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            // The status message is looked up only after every entity has been
                            // updated.
                            statusMessage = tFaceMachineTaskManager.GetStateMessage(statusCode);
                            dbHelper.CommitTransaction();

                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        public int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids："+ String.Join(",", ids));
            int result = 0;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);
                    // The audit entry lists every requested id and is written before the
                    // transaction starts.
                    BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);
                            // The transaction begins after the manager is created. The whole id
                            // array goes to one SetDeleted call, and that call's count is
                            // returned.
                            dbHelper.BeginTransaction();
                            // A failure inside SetDeleted reaches the catch below, which rolls
                            // back the whole batch.
                            result = tFaceMachineTaskManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

        /// <summary>
        /// 批量设置删除标志。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code数组</param>
        public int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes)
        {
            int debugStartTime = DotNet.Utilities.BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code："+ String.Join(",", codes));
            int result = 0;
            // ids is declared before the connections so that the resolved ids remain in scope for
            // the audit entry written after the commit.
            string[] ids = null;
            using (IDbHelper ucDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    ucDbHelper.Open(UserCenterDbConnection);

                    using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            dbHelper.Open(BusinessDbConnection);

                            tFaceMachineTaskManager tFaceMachineTaskManager = new tFaceMachineTaskManager(dbHelper, userInfo);

                            // Codes are resolved to ids before the transaction begins, so this
                            // lookup is not part of it. Codes with no matching row simply produce
                            // no id.
                            ids = tFaceMachineTaskManager.GetProperties(tFaceMachineTaskEntity.FieldCode, codes, tFaceMachineTaskEntity.FieldId);
                            dbHelper.BeginTransaction();
                            // All resolved ids are marked in one call inside the transaction.
                            result = tFaceMachineTaskManager.SetDeleted(ids, false);
                            dbHelper.CommitTransaction();
                            // The audit entry is written after the commit and lists the resolved
                            // ids rather than the codes the caller passed.
                            BaseLogManager.Instance.Add(ucDbHelper, userInfo, serviceName, "批量置删除状态", System.Reflection.MethodBase.GetCurrentMethod(), "Id：" + String.Join(",", ids));
                        }
                        catch (Exception exception)
                        {
                            dbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                            throw exception;
                        }
                        finally
                        {
                            dbHelper.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    BaseExceptionManager.LogException(ucDbHelper, userInfo, exception);
                    throw exception;
                }
                finally
                {
                    ucDbHelper.Close();
                }
            }
            DotNet.Utilities.BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }

    }
}
