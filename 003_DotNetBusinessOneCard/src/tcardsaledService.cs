/*
 * Serves reads and writes on the tcardsaled table as a WCF service. Every public method opens two
 * connections: one to the user-center database, used for audit entries and exception records, and
 * one to the business database. It then builds a tcardsaledManager on the business connection (the
 * paging method calls DbLogic instead) and returns that call's result. Most methods run
 * StartDebug, a LogUtil text line, the two opens, the business work, a BaseLogManager audit entry,
 * the closes in reverse order, and finally EndDebug. The batch writes and the SetProperty
 * overloads that take a column name and a values array run their business work in one transaction,
 * which the user-center audit writes do not join. Calls share no state beyond the service name and
 * the two connection strings read when the instance is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tcardsale
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tcardsaledService : MarshalByRefObject, ItcardsaledService, ItcardsaledServiceAuto
    {
        #region 构造函数
        /// <summary>
        /// The constructor does no work; the three private fields below are set by their
        /// initializers instead. Each new instance therefore reads
        /// BaseSystemInfo.UserCenterDbConnection and BusinessDbConnection at construction time and
        /// keeps those strings for its whole lifetime. serviceName supplies the service label
        /// written into most LogUtil lines and into every BaseLogManager audit entry. The
        /// ServiceBehavior attribute makes WCF include exception details in the faults sent to
        /// clients, so the exceptions rethrown throughout this class reach remote callers with
        /// their messages.
        /// </summary>
        public tcardsaledService()
        {
        }
        #endregion

        #region 属性
        /// <summary>
        /// 服务名
        /// </summary>
        private string serviceName = "tcardsaled";

        /// <summary>
        /// 用户中心数据库连接
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;

        /// <summary>
        /// 业务数据库连接
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #endregion

        #region 方法
        #region public DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表 1.按条件
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">查询条件字段</param>
        /// <param name="values">查询条件字段值</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns the rows whose fieldName column matches any of values, always ordered by the
            // entity's sort-code field; the caller has no say in the order here. StartDebug
            // returns a start value that EndDebug needs at the end. Because EndDebug sits after
            // the using block, it runs only when the call succeeds and is skipped whenever an
            // exception leaves the method.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The text log is built before any connection opens. A null values array therefore
            // makes string.Join throw ArgumentNullException here, before any database is touched,
            // and userInfo must be non-null because RealName is read. For fieldName f_Code and
            // values {A1, B2}, the condition part of the line reads f_Code in (A1,B2).
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，方法：获取数据表01， 返回数据：*，条件：" + fieldName + " in (" + string.Join(",", values) + ")");

            // This placeholder already carries the table name but is replaced by the manager's
            // table on success. On failure the method throws, so the placeholder is never handed
            // back to a caller.
            DataTable dataTable = new DataTable(tcardsaledEntity.TableName);
            // The outer helper talks to the user-center database, which only receives audit and
            // exception records; the query itself runs on the business helper opened inside.
            // Nesting the using blocks closes the business connection first, so the outer catch
            // can still write its exception record through an open user-center connection.
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // Opening the user-center connection first means a failure here is reported
                    // through the outer catch before any business work starts, and the business
                    // helper is never created.
                    dbHelper.Open(UserCenterDbConnection);
                    // The audit entry is written before the query, so it is recorded even when the
                    // business query later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表01", MethodBase.GetCurrentMethod());
                    // The business helper type comes from BusinessDbType, which may differ from
                    // UserCenterDbType. That is why DbHelperFactory is called separately for each
                    // of the two helpers.
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            // The manager is bound to the open business helper and the calling
                            // user for this call only, and it is discarded when the call ends.
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // Sort is fixed to FieldSortCode here, unlike the other GetDataTable
                            // overloads, where FieldSortCode is only the fallback when no sort is
                            // given.
                            dataTable = manager.GetDataTable(fieldName, values, tcardsaledEntity.FieldSortCode);
                            // The name is set again after the manager returns, so callers always
                            // receive a table named after tcardsaledEntity.TableName, whatever
                            // name the manager's query gave it.
                            dataTable.TableName = tcardsaledEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // Business-side exceptions are recorded through the user-center
                            // helper, which is still open at this point. The exception is then
                            // rethrown.
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            // Rethrowing keeps the failure visible to the caller. The inner
                            // finally closes the business connection before the outer catch below
                            // receives this same exception.
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch also receives the exception rethrown by the inner catch, so a
                    // business failure passes through LogException here as well as there. It is
                    // also the only handler for failures while opening the user-center connection
                    // or writing the audit entry.
                    BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            // On success, the returned table is exactly the one the manager produced, renamed;
            // nothing else is merged into it.
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null) 获取实体
        /// <summary>
        /// 获取数据表 2
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段，如：*,f_Id</param>
        /// <param name="whereSql">条件SQL语句，如：and col1=succ1 and col2=succ2...</param>
        /// <param name="sort">排序</param>
        /// <returns>获取数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Runs a query from a select list, a where fragment and a sort, all of which may be
            // null. They are handed to the manager as given; this method adds only the default
            // sort and the table name.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // The log line is written before sort is defaulted. A call without sort therefore logs
            // an empty sort even though the query is ordered by FieldSortCode.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表02，返回DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort);

            // Null and empty both fall back to the sort-code field. A whitespace-only sort is not
            // empty by this test, so it is passed through unchanged.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tcardsaledEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tcardsaledEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // The suffix 02 in the audit label separates this overload's records from
                    // those of the other two GetDataTable forms.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The argument order differs from the first overload: selectField
                            // comes first, then whereSql, then the possibly defaulted sort.
                            dataTable = manager.GetDataTable(selectField, whereSql, sort);
                            dataTable.TableName = tcardsaledEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null) 获取数据表
        /// <summary>
        /// 获取数据表 3 
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件，如：f_Id=a001</param>
        /// <param name="selectField">选择字段，如：*,f_Id</param>
        /// <param name="sort">排序</param>
        /// <returns>获取数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Follows the same steps as the where-string overload, but the filter is a list of
            // field/value pairs. ConvertUtil.ParametersToString flattens the list only for the
            // text log; the list itself goes to the manager untouched.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：获取数据表03，返回DT：" + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // Defaulting happens after logging here too, so the logged sort may be empty while the
            // query still uses FieldSortCode.
            if (string.IsNullOrEmpty(sort))
            {
                sort = tcardsaledEntity.FieldSortCode;
            }
            DataTable dataTable = new DataTable(tcardsaledEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取数据表03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The manager's list overload receives selectField first, then the
                            // pairs, then sort. A null or empty list is passed on as is, and the
                            // result for that case depends on the manager.
                            dataTable = manager.GetDataTable(selectField, parameters, sort);
                            dataTable.TableName = tcardsaledEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        /// <summary>
        /// 获取数据表 分页方式
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回记录条数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">选择字段，如：*,f_Id</param>
        /// <param name="whereSql">条件SQL语句，如：f_Id=a001</param>
        /// <param name="group">分组</param>
        /// <returns>获取分页获取数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            // Pages through the table with DbLogic rather than the manager, so the table name and
            // FieldId as key column are passed explicitly. recordCount is set only by that DbLogic
            // call; if an exception escapes, the caller never receives an out value.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // pageIndex appears in the log line, but pageSize and group do not, so two calls
            // differing only in page size produce identical log text.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取分页数据表01，分页取DT：" + selectField + "，条件：" + whereSql + "，排序：" + sort + "，页：" + pageIndex);

            DataTable dataTable = new DataTable(tcardsaledEntity.TableName);
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取分页数据表01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            // Unlike GetDataTable 2 and 3, sort is not defaulted here, so a null
                            // or empty sort reaches DbLogic unchanged. The where text and group
                            // are forwarded as received.
                            dataTable = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tcardsaledEntity.TableName, tcardsaledEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            dataTable.TableName = tcardsaledEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return dataTable;
        }
        #endregion

        #region public tcardsaledEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>tcardsale实体</returns>
        public tcardsaledEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by primary key through the manager. entity starts as null and is
            // returned as null only if the manager returns null, because any failure throws
            // instead of returning.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：取实体01，获取实体 Id：" + id);

            tcardsaledEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取实体01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            entity = manager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public tcardsaledEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 取实体 by编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tcardsale实体</returns>
        public tcardsaledEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Does the same as GetEntity, but matches on the code column through
            // manager.GetEntityByCode. The text log names the method GetEntityByCode while the
            // audit entry uses a separate label, so searches across the two logs need both names.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tcardsaledEntity entity = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号取实体", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            entity = manager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return entity;
        }
        #endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code) 取Id by 编号
        /// <summary>
        /// 取Id by 编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Resolves a code to its primary key: the manager is asked for the FieldId column of
            // the row whose FieldCode equals code. For code C001, the result is that row's Id as a
            // string.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // result needs no initial value. Every path that reaches the return assigns it inside
            // the inner try, and every other path leaves by a rethrow, which satisfies definite
            // assignment.
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取编号", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The single pair becomes the lookup condition. The manager returns
                            // one string, so if several rows share the code, only one value comes
                            // back, and the manager decides which.
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tcardsaledEntity.FieldCode, code),
                                tcardsaledEntity.FieldId
                            );
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public string GetNameByCode(BaseUserInfo userInfo, string code) 取Name by 编号
        /// <summary>
        /// 取Name by 编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Performs the same lookup as GetIdByCode but reads FieldName instead of FieldId for
            // the row matched by code.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameByCode，根据 Code：" + code + "，获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tcardsaledEntity.FieldCode, code),
                                tcardsaledEntity.FieldName
                            );
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id) 取Name by Id
        /// <summary>
        /// 取Name by Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Looks up FieldName by primary key, the reverse key of GetNameByCode. The capitalised
            // parameter Id is the value placed in the condition pair against FieldId.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetNameById，根据 Id：" + Id + "，获取 Name");

            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按Id取Name", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tcardsaledEntity.FieldId, Id),
                                tcardsaledEntity.FieldName
                            );
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField) 获取数据列01 by Id
        /// <summary>
        /// 获取数据列01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id主键</param>
        /// <param name="targetField">目标返回数据列</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // General form of the Id lookups above: returns whatever column targetField names for
            // the row with the given primary key. targetField goes straight to the manager as a
            // column name, so it must name a column of this table.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty01，根据 Id ：" + id + " ，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.GetProperty(
                                new KeyValuePair<string, object>(tcardsaledEntity.FieldId, id),
                                targetField
                            );
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField) 获取数据列02
        /// <summary>
        /// 获取数据列02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件，如：f_id=xxx</param>
        /// <param name="targetField">目标返回数据列</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // The pair is taken as given, so callers can match on any single column and read any
            // other.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // parameter.Value.ToString() runs while logging, so a pair with a null value throws
            // NullReferenceException before any connection opens. KeyValuePair is a struct, so
            // parameter itself can never be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty02，根据条件：" + parameter.Key + "=" + parameter.Value.ToString() + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The caller's pair is forwarded unchanged. The Id and Name helpers
                            // above build their own pairs for this same manager overload.
                            result = manager.GetProperty(
                                parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField) 获取数据列03
        /// <summary>
        /// 获取数据列03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件，如：f_id=xxx</param>
        /// <param name="targetField">目标返回数据列</param>
        /// <returns>字段值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Accepts several conditions at once, and how they are combined is left to the
            // manager's list overload. ParametersToString turns the pairs into text only for the
            // log line.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperty03，根据条件：" + ConvertUtil.ParametersToString(parameters) + "，获取数据列：" + targetField);
            string result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "获取属性03", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.GetProperty(
                                parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters) 单字段或多字段updateSql赋值
        /// <summary>
        /// 单字段或多字段updateSql赋值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">多字段值列表，如：f_name=NewValue, f_code=NewValue</param>
        /// <returns>改变的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the listed columns of the row with primary key id and returns the manager's
            // changed-row count. No transaction is opened, and no audit entry precedes the update,
            // so this overload writes its only audit record after a successful update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty01，根据id设置列值(Id:" + id + ")：" + ConvertUtil.ParametersToString(parameters));
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The change log is built before SetProperty runs, so anything it
                            // reads from the stored row reflects the values as they were before
                            // this update.
                            string log = manager.GetUpdateLog(id, parameters);
                            result = manager.SetProperty(id, parameters);
                            // Written only after the update returns. The prebuilt log text,
                            // prefixed with the id, becomes the audit detail.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性01", MethodBase.GetCurrentMethod(), "更新 (Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters) 单字段或多字段updateSql赋值
        /// <summary>
        /// 单字段或多字段updateSql赋值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件，如：F_ShiftDate='2014-01-01'</param>
        /// <param name="parameters">多字段值列表，如：F_Dept='DotNet研究学'，F_DutyPerson='nouser',F_LastEditUserId=1</param>
        /// <returns>改变的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Updates by condition rather than by id. The condition is first turned into one
            // primary key, then the same log, update and audit steps as SetProperty01 run for that
            // key.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty02，条件：（" + ConvertUtil.ParametersToString(whereParameter) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // GetProperty returns a single string, so only the row with that id is
                            // updated, however many rows match whereParameter. The same id feeds
                            // both the change log and the update.
                            string id = manager.GetProperty(whereParameter, tcardsaledEntity.FieldId);
                            string log = manager.GetUpdateLog(id, parameters);
                            // result is assigned, not summed, because this overload touches one
                            // id.
                            result = manager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性02", MethodBase.GetCurrentMethod(), "更新(Id:" + id + ")：" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters) 单字段或多字段updateSql赋值
        /// <summary>
        /// 单字段或多字段updateSql赋值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件，如：F_ShiftDate='2014-01-01'</param>
        /// <param name="parameters">多字段值列表，如：F_Dept='DotNet研究学'，F_DutyPerson='nouser',F_LastEditUserId=1</param>
        /// <returns>改变的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Updates every row matching the condition list, one id at a time, and returns the sum
            // of the per-row counts. For three matching ids that each report 1, result is 3.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty03，条件（：" + ConvertUtil.ParametersToString(whereParameters) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // All matching ids are fetched before any update runs, so changes made
                            // inside the loop cannot alter which rows the loop visits.
                            string[] ids = manager.GetProperties(whereParameters, tcardsaledEntity.FieldId);
                            // No transaction is opened in this overload. If one SetProperty call
                            // throws, rows updated in earlier iterations keep their new values,
                            // and their audit entries stay written.
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                // The += accumulates across ids. An empty ids array leaves result
                                // at 0 and writes no audit entries at all.
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性03", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter) 单字段或多字段updateSql赋值
        /// <summary>
        /// 单字段或多字段updateSql赋值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件，如：f_Id</param>
        /// <param name="values">条件，如：001,002,003</param>
        /// <param name="parameter">要更新的键值对</param>
        /// <returns>改变的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Sets one column, given as a single pair, on every row whose name column equals any
            // of values. The lookup and all updates run inside one business transaction, so a
            // failure on any row rolls back the rows changed before it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null values array makes string.Join throw ArgumentNullException here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty04，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameter) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction starts before the id lookup, so the ids read and the
                            // updates made belong to the same transaction.
                            businessDbHelper.BeginTransaction();
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // name is used as the column to match and FieldId as the column
                            // returned, giving one id per matching row.
                            string[] ids = manager.GetProperties(name, values, tcardsaledEntity.FieldId);
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameter);
                                result += manager.SetProperty(id, parameter);
                                // Audit entries go through the user-center helper, outside the
                                // business transaction. Entries written for earlier rows therefore
                                // remain even if a later row fails and the business changes are
                                // rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性04", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // The commit comes only after every row is updated, so the returned
                            // count always covers a fully applied batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rollback runs before the exception is logged, so the business
                            // transaction is closed before the user-center write happens.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters) 单字段或多字段updateSql赋值
        /// <summary>
        /// 单字段或多字段updateSql赋值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件，如：f_Id</param>
        /// <param name="values">条件，如：001,002,003</param>
        /// <param name="parameters">要更新键值对列表，如：F_GroupName='DotNet研究学'，F_Supermarket='超市1',F_LastEditUserId=1</param>
        /// <returns>改变的行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same as the single-pair form, but several columns are set per row, and the id lookup
            // is skipped when the condition column is the id itself.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetProperty05，条件：（" + name + ":" + string.Join(",", values) + "），更新：（" + ConvertUtil.ParametersToString(parameters) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // The comparison lowercases name, so Id, ID and id all take the direct
                            // path. f_Id lowercases to f_id, which does not equal id, so it goes
                            // through GetProperties. name must be non-null because ToLower is
                            // called on it. The literal id is compared, not
                            // tcardsaledEntity.FieldId.
                            if (name.ToLower() != "id")
                                ids = manager.GetProperties(name, values, tcardsaledEntity.FieldId);
                            else
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            foreach (string id in ids)
                            {
                                string log = manager.GetUpdateLog(id, parameters);
                                result += manager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置属性05", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                            }
                            // Reached only after every id has been processed, so result is the
                            // total of all per-id counts within one committed transaction.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues) 批量更新对应的值
        /// <summary>
        /// 批量更新对应的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id主键列表</param>
        /// <param name="updateField">按Id更新数据的字段</param>
        /// <param name="updateValues">对应ids的更新值</param>
        /// <returns>改变的行数</returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs ids and updateValues by index and sets updateField on each row to its own
            // value, all in one transaction. For ids {a, b} and values {1, 2}, row a gets 1 and
            // row b gets 2.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // Both arrays are joined for the log before any check, so a null in either argument
            // throws ArgumentNullException at this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchProperties，批量更新数据： 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // This audit entry marks the start of the batch. It is written even if the
                    // length check or an update later fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性-开始", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The length check runs before BeginTransaction. A mismatch, such as
                            // three ids with two values, therefore stops the call before any row
                            // changes.
                            if (ids.Length != updateValues.Length)
                            {
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                                // The mismatch exception is logged here and then thrown into the
                                // catch below, which logs it again before it reaches the outer
                                // catch.
                                throw ex;
                            }
                            businessDbHelper.BeginTransaction();
                            // i tracks the position in updateValues alongside the foreach over
                            // ids. It is the only link between an id and its value.
                            int i = 0;
                            foreach (string id in ids)
                            {
                                // Each value is cast to object so it fits the pair type of the
                                // manager's single-pair overloads. The log is built from the same
                                // pair before the update, so the audit detail matches the change.
                                string log = manager.GetUpdateLog(id, new KeyValuePair<string, object>(updateField, (object)updateValues[i]));
                                result += manager.SetProperty(id, new KeyValuePair<string, object>(updateField, (object)updateValues[i]));
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "设置批量属性", MethodBase.GetCurrentMethod(), "更新(id:" + id + ")：" + log);
                                // i must advance after every id, including ids whose update
                                // changes no rows; otherwise later ids would receive the wrong
                                // values.
                                i++;
                            }
                            // Commit happens only after every id in the array has been updated, so
                            // result then equals the sum of all per-row counts.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues) 批量更新对应的值
        /// <summary>
        /// 批量更新对应的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code编码</param>
        /// <param name="updateField">按Code更新数据的字段</param>
        /// <param name="updateValues">对应codes的更新值</param>
        /// <returns>改变的行数</returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Code-keyed counterpart of SetBatchProperties: the rows for each code get updateField
            // set to the value at the same index, inside one transaction. No change log is
            // computed before the update.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetBatchPropertiesByCode，批量对应更新数据： 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列" + updateField + "的值 " + string.Join(",", updateValues) + "）");
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);

                            // There is no length check here. If updateValues is shorter than
                            // codes, updateValues[i] throws IndexOutOfRangeException at the first
                            // missing index and the transaction is rolled back. Values beyond
                            // codes.Length are ignored.
                            businessDbHelper.BeginTransaction();
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // The manager receives the code condition directly rather than a
                                // resolved id, so one call covers every row with that code, and
                                // its count is added to result.
                                result += manager.SetProperty(new KeyValuePair<string, object>(tcardsaledEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, (object)updateValues[i]));
                                // The audit detail records the code, the field name and the new
                                // value as plain text rather than a manager-built change log.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号设置批量属性", MethodBase.GetCurrentMethod(), "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField) 获取对应过滤器的值
        /// <summary>
        /// 获取对应过滤器的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">过滤源</param>
        /// <param name="values">过滤源值</param>
        /// <param name="targetField">对应列名</param>
        /// <returns>对应列的值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField values of all rows whose fieldName column matches any of
            // values, as a string array. SetProperty04 and BatchSetDeleteByCodes call the same
            // manager method to turn a condition into ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties01，根据条件：" + fieldName + " in (" + string.Join(",", values) + ")，获取列数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性01", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField) 获取对应过滤器的值
        /// <summary>
        /// 获取对应过滤器的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件，如：F_ShiftDate='2014-01-01'</param>
        /// <param name="targetField">对应列名</param>
        /// <returns>对应列的值</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-of-pairs form of the multi-value lookup. SetProperty03 calls the same manager
            // method to collect the ids it updates.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：GetProperties02，条件：" + ConvertUtil.ParametersToString(whereParameters) + "，获取列值数组：" + targetField);
            string[] result;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "取多属性02", MethodBase.GetCurrentMethod());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string Add(BaseUserInfo userInfo, tcardsaledEntity entity, out string statusCode, out string statusMessage) 安全新增
        /// <summary>
        /// 安全新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">new 实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>业务主键</returns>
        public string Add(BaseUserInfo userInfo, tcardsaledEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity without a transaction and returns the key the manager produces.
            // statusCode becomes OKAdd, and statusMessage the matching text, only after the insert
            // succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Add");

            // result and statusCode start empty, but statusMessage has no initial value. The
            // compiler accepts this because the only path that returns normally passes through its
            // assignment, and every other path rethrows.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.AddEntity(entity);
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // The audit entry follows the insert and includes the new key, so a
                            // failed insert leaves only the exception record.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "新增实体", MethodBase.GetCurrentMethod(), "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int Update(BaseUserInfo userInfo, tcardsaledEntity entity, out string statusCode, out string statusMessage) 更新单条
        /// <summary>
        /// 更新单条
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        ///<param name="statusMessage">状态信息</param>
        /// <returns>改变的行数</returns>
        public int Update(BaseUserInfo userInfo, tcardsaledEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity without a transaction. The change log is taken before
            // UpdateEntity, and both status outputs are set only on success.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            string log = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // Taking the log first means anything it reads from storage shows the
                            // row as it was before the update.
                            log = manager.GetUpdateLog(entity);
                            result = manager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);

                            // entity.Id is converted with ToString, so the entity must carry a
                            // non-null Id for this audit step. This step runs after UpdateEntity
                            // has already been applied.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "更新", MethodBase.GetCurrentMethod(), "更新：Id（" + entity.Id.ToString() + "），" + log);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, string id) 删除数据 按Id
        /// <summary>
        /// 删除数据 按Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id主键</param>
        /// <returns>改变的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Passes id and false to manager.SetDeleted and returns its count; what the false flag
            // means is decided in the manager. No transaction is used.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    // Here the audit entry is written before the business call, the reverse of the
                    // update methods, so it exists even when the deletion fails.
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态01", MethodBase.GetCurrentMethod(), "Id（" + id + "）");
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.SetDeleted(id, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter) 删除数据 按参数
        /// <summary>
        /// 删除数据 按参数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>改变的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Single-condition deletion. parameter.Value must be non-null, because both the text
            // log and the audit detail call ToString on it.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted02，条件：" + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态02", MethodBase.GetCurrentMethod(), "条件：" + parameter.Key + "=" + parameter.Value.ToString());
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // The one pair is wrapped in a one-element array to reach the
                            // manager's array overload. Unlike the id and list forms, that
                            // overload is called without the false argument.
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { parameter });
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters) 删除数据 按参数
        /// <summary>
        /// 删除数据 按参数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>改变的行数</returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List form of the conditional deletion. The flattened parameter text goes into both
            // the text log and the audit detail, while the list itself and false go to the
            // manager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeleted03，参数：" + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "置删除状态03", MethodBase.GetCurrentMethod(), "参数：" + ConvertUtil.ParametersToString(parameters));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.SetDeleted(parameters, false);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code) 删除数据 按编号
        /// <summary>
        /// 删除数据 按编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>改变的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds the condition FieldCode = code itself and calls the same array overload as
            // SetDeleted02. The audit entry is written only after that call returns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            result = manager.SetDeleted(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tcardsaledEntity.FieldCode, code) });

                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "按编号置删除状态", MethodBase.GetCurrentMethod(), "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public string BatchAdd(BaseUserInfo userInfo, tcardsaledEntity[] entities, out string statusCode, out string statusMessage) 批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        ///<param name="statusMessage">状态信息</param>
        /// <returns>最后新增的主键</returns>
        public string BatchAdd(BaseUserInfo userInfo, tcardsaledEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts each entity in order inside one transaction and returns the key of the last
            // one added. For three entities, the returned key belongs to the third; the first two
            // keys appear only in the audit entries.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchAdd");

            // With an empty array the loop never runs, so the method commits an empty transaction
            // and returns this empty string while still reporting OKAdd.
            string result = string.Empty;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            // The transaction is begun on the helper before the manager is
                            // created, and the manager is then built on that same helper.
                            businessDbHelper.BeginTransaction();
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            foreach (tcardsaledEntity entity in entities)
                            {
                                result = manager.AddEntity(entity);
                                // Each insert gets its own audit entry on the user-center
                                // connection, outside the business transaction. These entries
                                // remain if a later insert fails and the inserts are rolled back.
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量新增实体", MethodBase.GetCurrentMethod(), "Id（" + result + "）");
                            }
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            // Both status outputs are set before the commit. If the commit throws,
                            // the caller never sees them because the exception propagates.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchUpdate(BaseUserInfo userInfo, tcardsaledEntity[] entities, out string statusCode, out string statusMessage) 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">状态码</param>
        ///<param name="statusMessage">状态信息</param>
        /// <returns>改变的行数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tcardsaledEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in order in one transaction and returns the sum of the
            // per-entity counts. Two entities that each report 1 return 2; an empty array returns
            // 0 with OKUpdate.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            businessDbHelper.BeginTransaction();
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            foreach (tcardsaledEntity entity in entities)
                            {
                                // Each change log is taken just before its own update. When the
                                // same entity Id appears twice, anything the second log reads
                                // already reflects the first update inside the same transaction.
                                string log = manager.GetUpdateLog(entity);
                                result += manager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量更新实体", MethodBase.GetCurrentMethod(), "Id：" + entity.Id + "，" + log);
                            }
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = manager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids) 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id主键列表</param>
        /// <returns>改变的行数</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Hands the whole ids array to one manager call with false, wrapped in a transaction,
            // and writes a single audit entry listing all ids before the call.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            // A null ids array throws at string.Join before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            businessDbHelper.BeginTransaction();
                            result = manager.SetDeleted(ids, false);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes) 批量删除 By 编号
        /// <summary>
        /// 批量删除 By 编号
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>改变的行数</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to ids first, then deletes those ids in one manager call. The lookup
            // happens before BeginTransaction, so it reads outside the transaction that covers the
            // deletion.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodBase.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + serviceName + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            string[] ids = null;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);
                            // codes are matched against FieldCode, and the FieldId values returned
                            // become the ids to delete.
                            ids = manager.GetProperties(tcardsaledEntity.FieldCode, codes, tcardsaledEntity.FieldId);

                            businessDbHelper.BeginTransaction();
                            // The manager receives every resolved id and false in a single call,
                            // and its count becomes the method's result.
                            result = manager.SetDeleted((string[])ids, false);
                            businessDbHelper.CommitTransaction();
                            // The audit entry lists the resolved ids rather than the codes. It is
                            // written after the commit, so it records only deletions that were
                            // committed.
                            BaseLogManager.Instance.Add(dbHelper, userInfo, serviceName, "批量置删除状态", MethodBase.GetCurrentMethod(), "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(dbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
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
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodBase.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region public int BatchSetDeleteByCardno(BaseUserInfo userInfo, List<string> CardNoLst) 批量删除（如果历史已存在先删除再新增）
        /// <summary>
        /// 批量删除(如果历史已存在先删除再新增)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="CardNoLst">cardno列表</param>
        /// <returns>删除数量</returns>
        public int BatchSetDeleteByCardno(BaseUserInfo userInfo, List<string> CardNoLst)
        {
            // Removes the rows for each card number in the list inside one transaction and returns
            // the list length, not a count of changed rows: {A, A, B} returns 3. This method skips
            // StartDebug, EndDebug, the text log, the audit entry and exception logging. The
            // user-center connection is opened and closed without being used.
            int result = 0;
            using (IDbHelper dbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    dbHelper.Open(UserCenterDbConnection);
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // 业务数据库打开
                            businessDbHelper.Open(BusinessDbConnection);
                            tcardsaledManager manager = new tcardsaledManager(businessDbHelper, userInfo);

                            //删除 本次csv里包含的cardno的数据
                            businessDbHelper.BeginTransaction();
                            // A null list throws at the foreach after the transaction has begun,
                            // which sends it to the rollback below. Duplicate card numbers are
                            // each passed to the manager again.
                            foreach (string cardno in CardNoLst)
                                manager.SetDeletedByCardno(cardno);

                            businessDbHelper.CommitTransaction();
                            // Assigned only after the commit. An empty list commits a transaction
                            // with nothing done and returns 0.
                            result = CardNoLst.Count;
                        }
                        catch (Exception ex)
                        {
                            // Rollback and rethrow with nothing logged, unlike every other method
                            // in this class, whose catches all record the exception through
                            // BaseExceptionManager.
                            businessDbHelper.RollbackTransaction();
                            throw ex;
                        }
                        finally
                        {
                            // 业务数据库关闭
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // 用户中心数据库关闭
                    dbHelper.Close();
                }
            }
            return result;
        }
        #endregion

        #endregion
    }
}
