/*
 * Exposes the car shift records table (班次对照表) as a WCF service. Each public method follows the
 * same shape: start a debug timer, write a text log line, open a user-center database helper, open
 * a business database helper nested inside it, and delegate to a tCarBanciRecordManager built on
 * the business helper (paging goes to DbLogic instead). Operation entries go through
 * BaseLogManager on the user-center helper. Both helpers are created and closed per call, so no
 * connection is shared; the only instance state is the service label and two connection strings.
 * Most looping and batch writes wrap the business work in a transaction that commits after the
 * loop and rolls back in the catch, while the log entries go through the other helper and stay out
 * of it. Failures are logged with BaseExceptionManager and rethrown, and
 * IncludeExceptionDetailInFaults makes WCF include the exception details in the fault sent to the
 * client.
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
    /// 服务模型：tCarBanciRecord 班次对照表
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class tCarBanciRecordService : MarshalByRefObject, ItCarBanciRecordService, ItCarBanciRecordServiceAuto
    {
        /// <summary>
        /// Service label passed to every BaseLogManager.Instance.Add call and written into most
        /// text log lines; it is not readonly, but nothing in this class reassigns it.
        /// </summary>
        private string serviceName = "tCarBanciRecord";
        /// <summary>
        /// Read from BaseSystemInfo once, when the instance is created, and reused by every call; a
        /// later change to BaseSystemInfo's string does not reach an existing instance, while the
        /// database type is read afresh at each GetHelper call.
        /// </summary>
        private readonly string UserCenterDbConnection = BaseSystemInfo.UserCenterDbConnection;
        /// <summary>
        /// Business connection string, captured at construction the same way as the user-center one
        /// and opened on a new helper in every method.
        /// </summary>
        private readonly string BusinessDbConnection = BaseSystemInfo.BusinessDbConnection;
        #region 获取数据表 +DataTable GetDataTable(userInfo,fieldName,values)
        /// <summary>
        /// 获取数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">查询列名</param>
        /// <param name="values">查询值列表</param>
        /// <returns>全部数据(字段有别名)</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        {
            // Returns all columns of the rows whose fieldName column holds one of values, sorted
            // by FieldSortCode. The StartDebug value is handed to EndDebug at the end; an
            // exception leaves the method first, so failed calls never reach EndDebug.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // This line runs before any connection opens: a null userInfo throws
            // NullReferenceException on RealName, and a null values array makes string.Join throw
            // ArgumentNullException. Example: fieldName X with values {"1","2"} is logged as "X in
            // (1,2)".
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，方法：获取数据表01， 返回数据：*，条件："
                + fieldName + " in (" + string.Join(",", values) + ")");

            // Initial value only; the method can return only after the manager's table has
            // replaced it, because every failure is rethrown.
            DataTable result = new DataTable(tCarBanciRecordEntity.TableName);
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                // The outer try spans the user-center connection, the access entry and the whole
                // business block. An exception from the business block is logged by the inner
                // catch, rethrown, and then logged a second time by this try's catch before it
                // leaves the method.
                try
                {
                    // Opened first because the access entry below and the exception logging in
                    // both catch blocks write through this helper; it stays open until the outer
                    // finally so the inner catch can still use it.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "获取数据表01",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        // The inner finally closes the business helper before control reaches the
                        // outer catch, so the business connection is released even when the query
                        // throws.
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // Created only after Open, because the manager works through the
                            // helper it is given; a new manager is made for each call and not
                            // kept.
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // FieldSortCode is the fixed order here; unlike the other two
                            // GetDataTable overloads there is no sort argument to override it.
                            result = tCarBanciRecordManager.GetDataTable(fieldName, values, tCarBanciRecordEntity.FieldSortCode);
                            // Resetting the name keeps the reply labelled with the entity table
                            // whatever name the manager gave it; a DataTable with no name cannot
                            // be serialized, which matters because WCF sends this table to the
                            // client.
                            result.TableName = tCarBanciRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            // The user-center helper is still open here because its finally has
                            // not run yet.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            // Rethrown after logging so the caller still receives the failure;
                            // result is never returned in this case.
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached both by failures in opening the user-center connection or writing
                    // the access entry and by business failures that the inner catch has already
                    // logged once.
                    BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                    throw ex;
                }
                finally
                {
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            // Only reached on success, after both using blocks have closed and disposed their
            // helpers, so the measured time includes connection teardown.
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region DataTable GetDataTable(userInfo, selectField, whereSql, sort)
        /// <summary>
        /// 获取数据表02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">返回字段，测试语句。如果为空则返回*</param>
        /// <param name="whereSql">条件,如果为空则返回全部，不用输入Where</param>
        /// <param name="sort">排序,如果为空按默认Sort字段排序。不用输入Order By</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        {
            // Passes selectField and whereSql to the manager unchanged and only supplies a default
            // for sort; connections, logging and error handling nest exactly as in the first
            // GetDataTable.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Null arguments concatenate as empty text, so a call with every optional argument
            // left at null logs empty 返回DT, 条件 and 排序 parts instead of failing.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：获取数据表02，返回DT："
                + selectField + "，条件："
                + whereSql + "，排序：" + sort);

            // 排序
            if (String.IsNullOrEmpty(sort))
            {
                // Applied after the log line, so the log shows the caller's sort as given.
                // Example: a null or "" sort becomes FieldSortCode; any other text, such as a
                // column name followed by DESC, is passed on untouched.
                sort = tCarBanciRecordEntity.FieldSortCode;
            }
            // Placeholder only; the manager's table replaces it on success.
            DataTable result = new DataTable(tCarBanciRecordEntity.TableName);
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "获取数据表02",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The manager receives selectField, whereSql and the now non-empty
                            // sort, in that order.
                            result = tCarBanciRecordManager.GetDataTable(selectField, whereSql, sort);
                            // Renamed for the same reason as in the first overload: the reply
                            // table keeps a non-empty name for serialization.
                            result.TableName = tCarBanciRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数列表</param>
        /// <param name="selectField">返回字段，测试语句。如果为空则返回*</param>
        /// <param name="sort">排序,如果为空按默认Sort字段排序。不用输入Order By</param>
        /// <returns>数据集</returns>
        public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        {
            // Same flow as the SQL-text overload, but the filter arrives as column/value pairs;
            // ConvertUtil.ParametersToString renders them for the text log only.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：获取数据表03，返回DT："
                + selectField + "，条件：" + ConvertUtil.ParametersToString(parameters) + "，排序：" + sort);

            // 排序
            if (string.IsNullOrEmpty(sort))
            {
                // Same default as the SQL-text overload, again applied after the log line has
                // recorded the caller's value.
                sort = tCarBanciRecordEntity.FieldSortCode;
            }

            DataTable result = new DataTable(tCarBanciRecordEntity.TableName);
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "获取数据表03",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The manager overload takes selectField before parameters, the
                            // reverse of this method's own argument order.
                            result = tCarBanciRecordManager.GetDataTable(selectField, parameters, sort);
                            // Renamed so the reply serializes under the entity table name.
                            result.TableName = tCarBanciRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region DataTable GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField = null, whereSql = null, group = null)
        /// <summary>
        /// 取分页数据表01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        public DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount,
        string sort, int pageIndex, int pageSize,
        string selectField = null, string whereSql = null, string group = null)
        {
            // Unlike the other readers, this method does not go through tCarBanciRecordManager and
            // does not default sort: an empty sort is handed to DbLogic.GetDataTableByPage as it
            // is.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Only the page number is logged; pageSize and group do not appear in this line.
            LogUtil.WriteLog(" User: " + userInfo.RealName
                + "，服务：" + this.serviceName
                + "，方法：取分页数据表01，分页取DT："
                + selectField
                + "，条件：" + whereSql
                + "，排序：" + sort
                + "，页：" + pageIndex);

            DataTable result = new DataTable(tCarBanciRecordEntity.TableName);
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "取分页数据表01",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            // DbLogic receives this open helper, the table name and FieldId along
                            // with the paging arguments. Its out argument is the only place
                            // recordCount is assigned, which C# requires before a normal return;
                            // if DbLogic throws, the method throws too.
                            businessDbHelper.Open(this.BusinessDbConnection);

                            // 使用特殊函数分页可提成性能，适合大数据量
                            result = DbLogic.GetDataTableByPage(businessDbHelper, out recordCount, tCarBanciRecordEntity.TableName, 
                                tCarBanciRecordEntity.FieldId, sort, pageIndex, pageSize, selectField, whereSql, group);
                            // Renamed as in the other readers so the paged table serializes under
                            // the entity table name.
                            result.TableName = tCarBanciRecordEntity.TableName;
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;

        }
        #endregion

        #region tCarBanciRecordEntity GetEntity(userInfo, id)
        /// <summary>
        /// 获取实体01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        public tCarBanciRecordEntity GetEntity(BaseUserInfo userInfo, string id)
        {
            // Loads one entity by Id through the manager. The access entry is written before the
            // lookup, so it exists even when the lookup fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：取实体01，获取实体 Id：" + id);

            // Starts as null and is replaced only by the manager's return value; since every
            // failure is rethrown, a null result can come only from GetEntity itself.
            tCarBanciRecordEntity result = null;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "取实体01",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Whatever the manager returns for an id that matches nothing is
                            // passed back to the caller unchanged.
                            result = tCarBanciRecordManager.GetEntity(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region tCarBanciRecordEntity GetEntityByCode(userInfo, code)
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体编号</param>
        /// <returns>实体</returns>
        public tCarBanciRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        {
            // Same as the Id lookup, but the key is the code, resolved inside the manager's
            // GetEntityByCode.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetEntityByCode，获取实体 Code：" + code);

            tCarBanciRecordEntity result = null;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "按编号取实体",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Returned as it is; this method adds no check of its own for a code
                            // that matches no row or several rows.
                            result = tCarBanciRecordManager.GetEntityByCode(code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetIdByCode(userInfo, code)
        /// <summary>
        /// 按编号取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        public string GetIdByCode(BaseUserInfo userInfo, string code)
        {
            // Reads one column value through the manager's single-condition GetProperty: the
            // condition is FieldCode equal to code and the column read is FieldId. GetNameByCode,
            // GetNameById and GetProperty01 make the same call with other columns.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetIdByCode，根据 Code：" + code + "，获取 Id");

            // Left unassigned: C# accepts the return below because the only normal path to it
            // passes the GetProperty assignment in the inner try, and every other path throws.
            string result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "按Id取编号",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Example: code "C1" builds the condition FieldCode = "C1" and returns
                            // that row's FieldId as a string.
                            result = tCarBanciRecordManager.GetProperty(
                                new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldCode, code),
                                tCarBanciRecordEntity.FieldId);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetNameByCode(userInfo, code)
        /// <summary>
        /// getName
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        public string GetNameByCode(BaseUserInfo userInfo, string code)
        {
            // Same single-value lookup as GetIdByCode, with FieldCode as the condition and
            // FieldName as the column returned.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetNameByCode，根据 Code："
                + code + "，获取 Name");

            string result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "按Id取Name",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Only the target column differs from the Id-by-code lookup; the
                            // condition pair is built the same way.
                            result = tCarBanciRecordManager.GetProperty(
                                new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldCode, code),
                                tCarBanciRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetNameById(userInfo, id)
        /// <summary>
        /// getName
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        public string GetNameById(BaseUserInfo userInfo, string Id)
        {
            // Counterpart of GetNameByCode keyed on the Id: the condition is FieldId equal to Id
            // and FieldName is read.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetNameById，根据 Id："
                + Id + "，获取 Name");

            string result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "按Id取Name",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The parameter is named Id with a capital letter; it fills the value
                            // side of the FieldId condition.
                            result = tCarBanciRecordManager.GetProperty(
                                new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldId, Id),
                                tCarBanciRecordEntity.FieldName);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetProperty(userInfo, id, targetField)
        /// <summary>
        /// 获取属性01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">指定列</param>
        /// <returns>值</returns>
        public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        {
            // Generalises GetNameById: the row is still found by FieldId, but the caller chooses
            // targetField, which is passed to the manager as a column name without any check here.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperty01，根据 Id ："
                + id
                + " ，获取数据列：" + targetField);

            string result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "获取属性01",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Example: id "42" with targetField set to FieldName gives the same
                            // result as GetNameById for "42".
                            result = tCarBanciRecordManager.GetProperty(
                                new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldId, id),
                                targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetProperty(userInfo, parameter, targetField)
        /// <summary>
        /// 获取属性02
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameter">实体参数。此处不带表名前缀</param>
        /// <param name="targetField">指定列</param>
        /// <returns>指定列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField)
        {
            // Lets the caller choose both the condition column and the column read; parameter.Key
            // is a bare column name, and the manager applies the condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // parameter.Value.ToString() runs before any connection opens, so a pair whose Value
            // is null throws NullReferenceException here; the pair itself is a struct and cannot
            // be null.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperty02，根据条件："
                + parameter.Key + "=" + parameter.Value.ToString()
                + "，获取数据列：" + targetField);

            string result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "获取属性02",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The single pair goes to the manager as it is, with the same
                            // GetProperty overload that the Id and name lookups use.
                            result = tCarBanciRecordManager.GetProperty(parameter, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string GetProperty(userInfo, parameters, targetField)
        /// <summary>
        /// 获取属性03
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="parameters">实体类参数列表。此处不带表名前缀</param>
        /// <param name="targetField">指定列</param>
        /// <returns>指定列的值</returns>
        public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Multi-condition form of the single-pair GetProperty: the whole list goes to the
            // manager, and the result is the one string the manager returns for targetField.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperty03，根据条件："
                + ConvertUtil.ParametersToString(parameters)
                + "，获取数据列：" + targetField);

            string result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "获取属性03",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The conditions are passed as a list; how they are combined is left
                            // to the manager.
                            result = tCarBanciRecordManager.GetProperty(parameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(userInfo, id, parameters)
        /// <summary>
        /// 设置属性01
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">实体类参数列表。此处不带表名前缀</param>
        /// <returns>变更行数</returns>
        public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        {
            // Updates the given columns of the row with this id and returns the manager's
            // affected-row count. No access entry is written up front; the only BaseLogManager
            // entry comes after the update succeeds and carries a change note.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty01，根据id设置列值(Id:"
                + id
                + ")："
                + ConvertUtil.ParametersToString(parameters));

            // The 0 is only an initial value: on success the manager's count replaces it, and
            // failures rethrow.
            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The note is built before SetProperty runs, so it is produced against
                            // the row as stored before this update, and it is logged only after
                            // the update has returned.
                            string updateNote = tCarBanciRecordManager.GetUpdateLog(id, parameters);
                            result = tCarBanciRecordManager.SetProperty(id, parameters);

                            // The business update has already run when this entry is written; if
                            // writing it throws, the caller gets the exception even though the
                            // update was issued.
                            BaseLogManager.Instance.Add(
                                userCenterDbHelper,
                                userInfo,
                                this.serviceName,
                                "设置属性01",
                                MethodInfo.GetCurrentMethod(),
                                "更新 (Id:" + id + ")：" + updateNote);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(userInfo, whereParameter, parameters)
        /// <summary>
        /// 设置属性02
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameter">单个条件。此处不带表名前缀</param>
        /// <param name="parameters">实体类参数列表。此处不带表名前缀</param>
        /// <returns>变更行数</returns>
        public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            // Resolves whereParameter to a single Id first, then updates that row as SetProperty01
            // does; the log entry names the resolved Id rather than the condition.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty02，条件：（"
                + ConvertUtil.ParametersToString(whereParameter)
                + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Only the one Id string returned here is updated; SetProperty03
                            // instead updates each Id that GetProperties returns.
                            string id = tCarBanciRecordManager.GetProperty(whereParameter, tCarBanciRecordEntity.FieldId);
                            // The note and the update both use the resolved Id, so they refer to
                            // the same row.
                            string updateNote = tCarBanciRecordManager.GetUpdateLog(id, parameters);
                            result = tCarBanciRecordManager.SetProperty(id, parameters);
                            BaseLogManager.Instance.Add(
                                userCenterDbHelper,
                                userInfo,
                                this.serviceName,
                                "设置属性02",
                                MethodInfo.GetCurrentMethod(),
                                "更新(Id:" + id + ")：" + updateNote);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(userInfo, whereParameters, parameters)
        /// <summary>
        /// 设置属性03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">需要更新的属性</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // Collects the Ids of the rows matching whereParameters and updates them one at a
            // time, adding up the affected-row counts. Example: three matching Ids that each
            // update one row return 3; with no match the loop never runs, result stays 0 and
            // nothing is written to BaseLogManager.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty03，条件（："
                + ConvertUtil.ParametersToString(whereParameters) + "），更新：（"
                + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            string[] ids = tCarBanciRecordManager.GetProperties(whereParameters, tCarBanciRecordEntity.FieldId);

                            // No transaction is opened here, unlike SetProperty04 and 05: if the
                            // second of three updates throws, the first row keeps its change and
                            // its log entry.
                            foreach (string id in ids)
                            {
                                // A fresh note for each Id, taken before that Id is updated.
                                string updateNote = tCarBanciRecordManager.GetUpdateLog(id, parameters);
                                // += totals the counts across rows; plain assignment would return
                                // only the last row's count.
                                result += tCarBanciRecordManager.SetProperty(id, parameters);

                                BaseLogManager.Instance.Add(
                                    userCenterDbHelper,
                                    userInfo,
                                    this.serviceName,
                                    "设置属性03",
                                    MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateNote);
                            }
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(userInfo, name, values, parameter)
        /// <summary>
        /// 设置属性04
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="name">更改条件列名</param>
        /// <param name="values">更改条件列值列表</param>
        /// <param name="parameter">需要更改的属性键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        {
            // Matches the rows whose column name holds one of values, resolves them to Ids and
            // sets one column/value pair on each inside a business transaction; result is the
            // summed affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // string.Join on the object array prints null elements as empty text, but throws
            // ArgumentNullException if values itself is null, before any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty04，条件："
                + "（" + name + ":" + string.Join(",", values) + "）"
                + "，更新："
                + "（" + ConvertUtil.ParametersToString(parameter) + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // 批量操作，需要事务处理
                            businessDbHelper.BeginTransaction();
                            // Built on the helper that now holds the open transaction, so its
                            // lookups and updates run between BeginTransaction and the commit.
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The Id lookup runs after BeginTransaction, so it is part of the same
                            // transaction as the updates.
                            string[] ids = tCarBanciRecordManager.GetProperties(name, values, tCarBanciRecordEntity.FieldId);

                            foreach (string id in ids)
                            {
                                // Each note is taken just before its own update, using the same
                                // single pair that is written.
                                string updateNote = tCarBanciRecordManager.GetUpdateLog(id, parameter);
                                result += tCarBanciRecordManager.SetProperty(id, parameter);

                                // Written through the user-center helper, which is not part of the
                                // business transaction: entries already written for earlier Ids
                                // remain if a later Id fails and the business work is rolled back.
                                BaseLogManager.Instance.Add(
                                    userCenterDbHelper,
                                    userInfo,
                                    this.serviceName,
                                    "设置属性04",
                                     MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateNote);
                            }

                            // Reached only after every Id has been updated; any exception in the
                            // loop skips it, and the catch rolls back the whole batch.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 批量操作出错
                            businessDbHelper.RollbackTransaction();
                            // The rollback runs before the exception is logged, so the business
                            // changes are undone first.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetProperty(userInfo, name, values, parameters)
        /// <summary>
        /// 设置属性05
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件列名</param>
        /// <param name="values">更改条件列值数组</param>
        /// <param name="parameters">要更改的属性键值对</param>
        /// <returns></returns>
        public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        {
            // Same transaction and loop as SetProperty04, but several pairs are set on each row,
            // and when the condition column is the Id column the lookup is skipped.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetProperty05，条件："
                + "（" + name + ":" + string.Join(",", values) + "）"
                + "，更新："
                + "（" + ConvertUtil.ParametersToString(parameters) + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);
                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // 批量操作，需要事务处理
                            businessDbHelper.BeginTransaction();
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            string[] ids = null;
                            // Case-insensitive test: "Id", "ID" and "id" all skip the lookup. A
                            // null name throws NullReferenceException here; that happens inside
                            // the try, so the transaction is rolled back and the error logged.
                            if (name.ToLower() != "id")
                            {
                                // Any other column is resolved to the Ids of its matching rows,
                                // which can be fewer or more than the number of values.
                                ids = tCarBanciRecordManager.GetProperties(name, values, tCarBanciRecordEntity.FieldId);
                            }
                            else
                            {
                                // The values are taken as Ids directly, with no check that the
                                // rows exist. Example: {12, "A7", null} becomes {"12", "A7",
                                // null}, and the null entry is passed on as a null id.
                                ids = Array.ConvertAll(values, value => value == null ? null : value.ToString());
                            }

                            foreach (string id in ids)
                            {
                                string updateNote = tCarBanciRecordManager.GetUpdateLog(id, parameters);
                                // Counts add up over the whole ids array, whichever way it was
                                // produced.
                                result += tCarBanciRecordManager.SetProperty(id, parameters);
                                BaseLogManager.Instance.Add(
                                    userCenterDbHelper,
                                    userInfo,
                                    this.serviceName,
                                    "设置属性05",
                                    MethodInfo.GetCurrentMethod(),
                                    "更新(id:" + id + ")：" + updateNote);
                            }

                            // Commits only after every Id has been processed; the catch below
                            // undoes the whole batch on any failure.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 批量操作出错
                            businessDbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetBatchProperties(userInfo, ids, updateField, updateValues)
        /// <summary>
        /// 设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">需批量更改列名</param>
        /// <param name="updateValues">需批量更改列值 </param>
        /// <returns></returns>
        public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        {
            // Pairs the arrays by position: ids[i] gets updateField set to updateValues[i].
            // Example: ids {"a","b"} with updateValues {"1","2"} sets the field to 1 on row a and
            // to 2 on row b, and returns the sum of both counts.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // Both arrays are joined here before any connection opens, so a null for either throws
            // ArgumentNullException at this point.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetBatchProperties，批量更新数据："
                + " 条件（ ids  in (" + string.Join(",", ids) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The start entry written next goes in before any update, so it exists even if
                    // the batch is rejected or rolled back; one more entry per Id follows inside
                    // the loop.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "设置批量属性-开始",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            //源键值数组与更新键值数组数量不符
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Checked before BeginTransaction, so a mismatch is rejected before
                            // any row is touched. Example: three ids with two values throws here.
                            if (ids.Length != updateValues.Length)
                            {
                                // This exception is logged here and, after the throw, again by
                                // both enclosing catch blocks.
                                Exception ex = new Exception("源键值数组与更新键值数组数量不符");
                                // 记录异常
                                BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                                throw ex;
                            }

                            // 批量操作，需要事务处理
                            businessDbHelper.BeginTransaction();
                            // Index into updateValues, advanced at the end of each pass so it
                            // stays in step with the foreach over ids.
                            int i = 0;
                            foreach (string Id in ids)
                            {
                                // The same field/value pair is built for the note and for the
                                // update, so the note describes exactly the change that is
                                // written.
                                string updateNote = tCarBanciRecordManager.GetUpdateLog(Id, new KeyValuePair<string, object>(updateField, updateValues[i]));
                                result += tCarBanciRecordManager.SetProperty(Id, new KeyValuePair<string, object>(updateField, updateValues[i]));

                                BaseLogManager.Instance.Add(
                                   userCenterDbHelper,
                                   userInfo,
                                   this.serviceName,
                                   "设置批量属性",
                                    MethodInfo.GetCurrentMethod(),
                                   "更新(id:" + Id + ")：" + updateNote);
                                i++;
                            }
                            // One commit for the whole array: either all pairs are applied or, if
                            // any throws, the catch rolls back all of them.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 如果中途有异常出现，回滚所有操作
                            businessDbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues)
        /// <summary>
        /// 按编号设置批量属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">需批量更改列名</param>
        /// <param name="updateValues">需批量更改列值 </param>
        /// <returns></returns>
        public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        {
            // Positional pairing as in SetBatchProperties, but each row is addressed by its code
            // through the manager's condition-based SetProperty, with no Id lookup and no change
            // note; the log entry records the code, field and new value instead.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetBatchPropertiesByCode，批量对应更新数据："
                + " 条件（ code  in (" + string.Join(",", codes) + "），对应更新（列"
                + updateField + "的值 " + string.Join(",", updateValues) + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // No access entry is written up front; the only entries come from inside the
                    // loop.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);

                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);

                            // 批量操作，需要事务处理
                            businessDbHelper.BeginTransaction();
                            // There is no length check here: if updateValues is shorter than
                            // codes, updateValues[i] throws IndexOutOfRangeException, the catch
                            // rolls back the earlier updates and the error is rethrown, while
                            // extra values are ignored. Example: three codes with two values fails
                            // on the third code and leaves none changed.
                            int i = 0;
                            foreach (string code in codes)
                            {
                                // Adds whatever count the manager reports for this code's
                                // condition.
                                result += tCarBanciRecordManager.SetProperty(new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldCode, code), new KeyValuePair<string, object>(updateField, updateValues[i]));
                                BaseLogManager.Instance.Add(
                                    userCenterDbHelper,
                                    userInfo,
                                    this.serviceName,
                                    "按编号设置批量属性",
                                    MethodInfo.GetCurrentMethod(),
                                    "更新：Code(" + code + ")，字段（" + updateField + "）：" + updateValues[i]);
                                i++;
                            }
                            // Committed once after all codes, so the per-code updates stand or
                            // fall together.
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 如果中途有异常出现，回滚所有操作
                            businessDbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string[] GetProperties(userInfo, fieldName, values, targetField)
        /// <summary>
        /// 获取多属性01
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值列表</param>
        /// <param name="targetField">指定列</param>
        /// <returns>指定列的值数组</returns>
        public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        {
            // Returns the targetField value of each row whose fieldName column holds one of
            // values, as the string array the manager builds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null values array makes string.Join throw ArgumentNullException here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperties01，根据条件："
                + fieldName
                + " in (" + string.Join(",", values) + ")，获取列数组："
                + targetField);

            string[] result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "取多属性01",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The array is returned unchanged; no de-duplication or ordering is
                            // added here.
                            result = tCarBanciRecordManager.GetProperties(fieldName, values, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string[] GetProperties(userInfo, whereParameters, targetField)
        /// <summary>
        /// 获取多属性02
        /// </summary>
        /// <param name="userInfo">当前用户信息</param>
        /// <param name="whereParameters">条件参数组。此处不带表名前缀</param>
        /// <param name="targetField">指定列</param>
        /// <returns>值列表</returns>
        public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        {
            // List-of-conditions form of GetProperties01, with the same access entry written
            // before the query; SetProperty03 uses the manager's matching overload to find Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：GetProperties02，条件："
                + ConvertUtil.ParametersToString(whereParameters)
                + "，获取列值数组：" + targetField);

            string[] result;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "取多属性02",
                        MethodInfo.GetCurrentMethod());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Returned as the manager produced it.
                            result = tCarBanciRecordManager.GetProperties(whereParameters, targetField);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string Add(userInfo, entity, statusCode, statusMessage)
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">GetStateMessage方法获取的状态信息</param>
        /// <returns>实体对象Id</returns>
        public string Add(BaseUserInfo userInfo, tCarBanciRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Inserts one entity and returns the Id produced by AddEntity. statusCode becomes
            // StatusCode.OKAdd as text and statusMessage is the manager's message for that code;
            // no transaction is used.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // The text log names only the method, not the entity's fields.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：Add");

            string result = string.Empty;
            // statusCode starts empty; statusMessage gets no initial value, which compiles because
            // the only normal exit passes its assignment inside the try.
            statusCode = string.Empty;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The returned Id is also the one written into the log entry below.
                            result = tCarBanciRecordManager.AddEntity(entity);
                            // Status is set only after AddEntity returns, so a normal return
                            // always carries OKAdd.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tCarBanciRecordManager.GetStateMessage(statusCode);

                            // Written after the insert; if writing it throws, the insert has
                            // already run and the caller gets the exception instead of the Id.
                            BaseLogManager.Instance.Add(
                                userCenterDbHelper,
                                userInfo,
                                this.serviceName,
                                "新增实体",
                                MethodInfo.GetCurrentMethod(),
                                "新增，Id（" + result + ")");
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int Update(userInfo, entity, statusCode, statusMessage)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">GetStateMessage方法获取的状态信息</param>
        /// <returns>操作影响影响的记录数</returns>
        public int Update(BaseUserInfo userInfo, tCarBanciRecordEntity entity, out string statusCode, out string statusMessage)
        {
            // Updates one entity and returns UpdateEntity's affected-row count, with statusCode
            // set to StatusCode.OKUpdate as text; the change note is taken from the entity before
            // the write.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：Update");

            int result = 0;
            statusCode = string.Empty;
            // Declared at method scope but filled and used only inside the business block.
            string updateNote = string.Empty;
            // 建立数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Taken before UpdateEntity runs, in the same order the SetProperty
                            // methods use.
                            updateNote = tCarBanciRecordManager.GetUpdateLog(entity);
                            result = tCarBanciRecordManager.UpdateEntity(entity);
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tCarBanciRecordManager.GetStateMessage(statusCode);
                            // The entry names the entity's Id and the note, and it is written only
                            // after the update has returned.
                            BaseLogManager.Instance.Add(
                                userCenterDbHelper,
                                userInfo,
                                this.serviceName,
                                "更新",
                                MethodInfo.GetCurrentMethod(),
                                "更新：Id（" + entity.Id.ToString() + "），" + updateNote);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeleted(userInfo, id)
        /// <summary>
        /// 置删除状态01
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>成功标志</returns>
        public int SetDeleted(BaseUserInfo userInfo, string id)
        {
            // Passes id to the manager's SetDeleted and returns its count. The log entry,
            // including the id, is written before the business connection opens, so the request is
            // recorded even when the operation then fails.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetDeleted01，Id（" + id + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "置删除状态01",
                        MethodInfo.GetCurrentMethod(),
                        "Id（" + id + "）");

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The count comes straight from the manager; this method does not
                            // check whether the id existed.
                            result = tCarBanciRecordManager.SetDeleted(id);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeleted(userInfo, parameter)
        /// <summary>
        /// 置删除状态02
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数。此处不带表名前缀</param>
        /// <returns>成功标志</returns>
        public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        {
            // Single-condition form: the manager applies parameter as the condition, and what
            // marking a row as deleted means is decided there.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null parameter.Value makes ToString throw NullReferenceException here, before any
            // connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetDeleted02，条件："
                + parameter.Key + "=" + parameter.Value.ToString());

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    // The same Key=Value text is stored in the log entry written before the
                    // business work.
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "置删除状态02",
                        MethodInfo.GetCurrentMethod(),
                        "条件：" + parameter.Key + "=" + parameter.Value.ToString());

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            result = tCarBanciRecordManager.SetDeleted(parameter);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeleted(userInfo, parameters)
        /// <summary>
        /// 置删除状态03
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        {
            // List-of-conditions form; the parameter text is rendered twice, once for the text log
            // and once for the BaseLogManager entry written up front.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetDeleted03，参数："
                + ConvertUtil.ParametersToString(parameters));

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 记录权限
                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "置删除状态03",
                        MethodInfo.GetCurrentMethod(),
                        "参数：" + ConvertUtil.ParametersToString(parameters));

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // The whole list goes to the manager in one call, so the result is its
                            // total for all matching rows.
                            result = tCarBanciRecordManager.SetDeleted(parameters);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int SetDeletedByCode(userInfo, code)
        /// <summary>
        ///  按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        {
            // Builds the FieldCode condition itself and calls the same manager method as the
            // single-pair SetDeleted; unlike the other SetDeleted forms, it writes its log entry
            // only after the call succeeds.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：SetDeletedByCode，Code（" + code + "）");

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Example: code "C1" becomes the condition FieldCode = "C1".
                            result = tCarBanciRecordManager.SetDeleted(new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldCode, code));
                            BaseLogManager.Instance.Add(
                                userCenterDbHelper,
                                userInfo,
                                this.serviceName,
                                "按编号置删除状态",
                                MethodInfo.GetCurrentMethod(),
                                "编号：" + code);
                        }
                        catch (Exception ex)
                        {
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region string BatchAdd(userInfo, entities, statusCode, statusMessage)
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">GetStateMessage方法获取的状态信息</param>
        /// <returns>最后新增实体的Id</returns>
        public string BatchAdd(BaseUserInfo userInfo, tCarBanciRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Inserts the entities in array order inside one business transaction and returns the
            // Id of the last one added, not a list of Ids.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：BatchAdd");

            string result = string.Empty;
            statusCode = string.Empty;
            // 建立数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // 启用事务
                            businessDbHelper.BeginTransaction();
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);

                            // A null entities array throws NullReferenceException here, inside the
                            // try, so the transaction is rolled back. An empty array runs no pass:
                            // result stays string.Empty, yet statusCode still becomes OKAdd and
                            // the empty transaction is committed.
                            foreach (tCarBanciRecordEntity entity in entities)
                            {
                                // Overwritten on each pass. Example: three entities return the Id
                                // of the third; each Id is logged as it is produced.
                                result = tCarBanciRecordManager.AddEntity(entity);
                                BaseLogManager.Instance.Add(
                                    userCenterDbHelper,
                                    userInfo,
                                    this.serviceName,
                                    "批量新增实体",
                                    MethodInfo.GetCurrentMethod(),
                                    "Id（" + result + "）");
                            }

                            // Set before the commit, so a commit failure still throws after these
                            // out values have been assigned.
                            statusCode = StatusCode.OKAdd.ToString();
                            statusMessage = tCarBanciRecordManager.GetStateMessage(statusCode);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 产生异常
                            businessDbHelper.RollbackTransaction();
                            // The rollback runs first, then the exception is logged and rethrown.
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchUpdate(userInfo, entities, statusCode, statusMessage)
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">GetStateMessage方法获取的状态信息</param>
        /// <returns>最后一次更新影响的记录数</returns>
        public int BatchUpdate(BaseUserInfo userInfo, tCarBanciRecordEntity[] entities, out string statusCode, out string statusMessage)
        {
            // Updates each entity in array order inside one business transaction, logging a change
            // note per entity, and returns the summed affected-row count.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
               + "，方法：BatchUpdate");

            int result = 0;
            statusCode = string.Empty;
            // 建立数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            // 启用事务
                            businessDbHelper.BeginTransaction();

                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            foreach (tCarBanciRecordEntity entity in entities)
                            {
                                // Each note is taken before its own entity's update.
                                string updateNote = tCarBanciRecordManager.GetUpdateLog(entity);
                                // += adds each entity's count. Example: three entities that each
                                // update one row return 3; an empty array returns 0 and still sets
                                // OKUpdate.
                                result += tCarBanciRecordManager.UpdateEntity(entity);
                                BaseLogManager.Instance.Add(
                                    userCenterDbHelper,
                                    userInfo,
                                    this.serviceName,
                                    "批量更新实体",
                                    MethodInfo.GetCurrentMethod(),
                                    "Id：" + entity.Id + "，" + updateNote);
                            }

                            // Status is set only after the whole loop has run, just before the
                            // commit.
                            statusCode = StatusCode.OKUpdate.ToString();
                            statusMessage = tCarBanciRecordManager.GetStateMessage(statusCode);
                            // 处理结束,提交事务
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // 产生异常,事务回滚
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchSetDelete(userInfo, ids)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id列表</param>
        /// <returns>成功标志</returns>
        public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        {
            // Passes the whole ids array to the manager's SetDeleted in a single call inside a
            // transaction; the log entry listing all ids is written before any business work.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            // A null ids array throws ArgumentNullException here, at the first string.Join, before
            // any connection opens.
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：BatchSetDelete，批量设置删除标志 ids：" + string.Join(",", ids));

            int result = 0;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    BaseLogManager.Instance.Add(
                        userCenterDbHelper,
                        userInfo,
                        this.serviceName,
                        "批量置删除状态",
                        MethodInfo.GetCurrentMethod(),
                        "Id：" + string.Join(",", ids));

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);

                            businessDbHelper.BeginTransaction();
                            // One call for the whole array, so the returned count is the manager's
                            // total for all ids.
                            result = tCarBanciRecordManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // The rollback covers only the business helper; the log entry written
                            // earlier through the user-center helper stays.
                            businessDbHelper.RollbackTransaction();
                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion

        #region int BatchSetDeleteByCodes(userInfo, codes)
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code列表</param>
        /// <returns>成功标志</returns>
        public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        {
            // Resolves codes to Ids with GetProperties on FieldCode, then marks those Ids with the
            // same array form of SetDeleted that BatchSetDelete uses.
            int debugStartTime = BaseBusinessLogic.StartDebug(userInfo, MethodInfo.GetCurrentMethod());
            LogUtil.WriteLog(" User: " + userInfo.RealName + "，服务：" + this.serviceName
                + "，方法：BatchSetDeleteByCodes，Code：" + string.Join(",", codes));

            int result = 0;
            // Declared at method scope; it is filled by the lookup and used both for the delete
            // and for the log entry.
            string[] ids = null;
            // 建立全局数据库连接
            using (IDbHelper userCenterDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.UserCenterDbType))
            {
                try
                {
                    userCenterDbHelper.Open(this.UserCenterDbConnection);

                    // 建立业务数据库连接
                    using (IDbHelper businessDbHelper = DbHelperFactory.GetHelper(BaseSystemInfo.BusinessDbType))
                    {
                        try
                        {
                            businessDbHelper.Open(this.BusinessDbConnection);
                            tCarBanciRecordManager tCarBanciRecordManager = new tCarBanciRecordManager(businessDbHelper, userInfo);
                            // Runs before BeginTransaction, so the lookup is outside the
                            // transaction, and codes with no row add no Id. Example: codes
                            // {"A","B"} where only A exists gives one Id, and only that row is
                            // passed to SetDeleted.
                            ids = tCarBanciRecordManager.GetProperties(tCarBanciRecordEntity.FieldCode, codes, tCarBanciRecordEntity.FieldId);
                            businessDbHelper.BeginTransaction();
                            // The array form of SetDeleted receives every resolved Id in one call.
                            result = tCarBanciRecordManager.SetDeleted(ids);
                            businessDbHelper.CommitTransaction();
                            // Written after the commit and listing the resolved Ids rather than
                            // the codes, so codes that matched nothing do not appear in this
                            // entry.
                            BaseLogManager.Instance.Add(
                                userCenterDbHelper,
                                userInfo,
                                this.serviceName,
                                "批量置删除状态",
                                MethodInfo.GetCurrentMethod(),
                                "Id：" + string.Join(",", ids));
                        }
                        catch (Exception ex)
                        {
                            // 错误回滚
                            businessDbHelper.RollbackTransaction();

                            BaseExceptionManager.LogException(userCenterDbHelper, userInfo, ex);
                            throw ex;
                        }
                        finally
                        {
                            // 数据库操作结束, 释放数据库连接.
                            businessDbHelper.Close();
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
                    // 数据库操作结束, 释放数据库连接.
                    userCenterDbHelper.Close();
                }
            }
            BaseBusinessLogic.EndDebug(MethodInfo.GetCurrentMethod(), debugStartTime);
            return result;
        }
        #endregion
    }
}
